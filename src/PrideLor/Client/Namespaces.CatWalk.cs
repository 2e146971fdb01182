namespace PrideLor.DataFel { }
namespace PrideLor.Client.Network.VIP { }
