namespace PrideLor.Client.AvatarSystem { }
namespace PrideLor.Client.Data.Avatar_Related { }
namespace PrideLor.Client.GUISystemData { }
namespace PrideLor.Client.Logic.HUD { }
namespace PrideLor.Client.UILogic { }
