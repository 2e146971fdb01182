/*
 * Hooks one server message, MSG_S2C_RefreshItem, into the observer BaseLogic holds, and on arrival
 * makes the message's item list the main player's bag list.
 */
using PrideLor.Client.Network;
using PrideLor.Client.Network.Item;

namespace PrideLor.Client.Logic.Itembag
{
    /// <summary>
    /// Keeps the items the server sends in the main player's bag.
    /// </summary>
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

        public override void RegistNetMessage()
        {
            // The base call keeps whatever BaseLogic registers; the refresh handler is added after
            // it.
            base.RegistNetMessage();

            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefreshItem, OnRefreshItem);
        }

        private void OnRefreshItem(GameMsgBase msg)
        {
            // With no main player yet the refresh is dropped, not kept for later.
            PlayerBase player = CommonLogicData.MainPlayer;
            if (player != null)
            {
                // Replaces the bag's list whole rather than merging into it.
                player.RoleItem.m_ListItem = ((GameMsg_S2C_RefreshItem)msg).m_ListItem;
            }
        }
    }
}
