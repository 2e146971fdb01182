namespace PrideLor.Client.Network.Friend { }
namespace PrideLor.Client.Network.VIP { }
