namespace PrideLor.Client.Data.Role { }
namespace PrideLor.Client.Logic.Misc { }
namespace PrideLor.Client.Network.NPC { }
namespace PrideLor.Client.Network.Lobby { }
