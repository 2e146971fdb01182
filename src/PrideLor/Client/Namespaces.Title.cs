namespace PrideLor.Client.Config.Videoclip { }
namespace PrideLor.Client.Config.MedalConfig { }
namespace PrideLor.Client.Config.FlashMap.FlashCharacter { }
namespace PrideLor.Client.Data.GeneEffect { }
namespace PrideLor.Client.Data.Flash { }
