/*
 * Decodes a single cool-down entry, and CoolDownInfo.doDecode decides its layout.
 */
namespace PrideLor.Client.Network.Item
{
    /// <summary>
    /// One cool-down started, changed or ended (duration 0).
    /// </summary>
    public class GameMsg_S2C_UpdateCoolDown : GameMsgBase
    {
        public CoolDownInfo m_ItemCoolDown = new CoolDownInfo();

        public GameMsg_S2C_UpdateCoolDown()
            : base(GameMsgType.MSG_S2C_UpdateCoolDown)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Each decode makes a fresh CoolDownInfo, so a reference taken from an earlier decode
            // keeps its old values instead of being overwritten in place.
            m_ItemCoolDown = new CoolDownInfo();
            m_ItemCoolDown.doDecode(DataIn);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_UpdateCoolDown();
        }
    }
}
