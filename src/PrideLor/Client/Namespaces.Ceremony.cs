namespace PrideLor.Client.Logic.Depot { }
namespace PrideLor.Client.Network.FriendList { }
namespace PrideLor.Client.Logic.Guide { }
namespace PrideLor.Client.Data.Player { }
namespace PrideLor.Client.Logic.ScoreWindow { }
