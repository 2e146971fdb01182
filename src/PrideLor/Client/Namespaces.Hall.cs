namespace PrideLor.Client.Logic.Global { }
namespace PrideLor.Client.Network.Others { }
