/*
 * Decodes every cool-down as a ushort count followed by that many CoolDownInfo entries. Each entry
 * is read by CoolDownInfo.doDecode into m_ListCoolDownData.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Item
{
    /// <summary>
    /// Every cool-down running for the player.
    /// </summary>
    public class GameMsg_S2C_GetCoolDown : GameMsgBase
    {
        public List<CoolDownInfo> m_ListCoolDownData = new List<CoolDownInfo>();

        public GameMsg_S2C_GetCoolDown()
            : base(GameMsgType.MSG_S2C_GetCoolDown)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The list is replaced, not cleared, so an earlier reference to it is left untouched.
            // Zero entries give an empty new list.
            m_ListCoolDownData = new List<CoolDownInfo>();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                CoolDownInfo info = new CoolDownInfo();
                info.doDecode(DataIn);
                m_ListCoolDownData.Add(info);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetCoolDown();
        }
    }
}
