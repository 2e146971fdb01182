namespace PrideLor.Client.Logic.SocialNetwork { }
namespace PrideLor.Client.Data.UI { }
namespace PrideLor.Client.Datas { }
namespace PrideLor.Client.Data.Msg { }
namespace PrideLor.Client.UI { }
