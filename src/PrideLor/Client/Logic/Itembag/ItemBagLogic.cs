using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.Itembag
{
    public class ItemBagLogic : BaseLogic
    {
        public ItemBagLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {
        }

        public static ItemBagLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new ItemBagLogic(netObserver);
        }
    }
}
