/*
 * Decodes the recharge blacklist as a counted list of prefixed strings, cleared first so a reused
 * instance holds only the latest list.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Currency
{
    /// <summary>
    /// The devices that may not charge.
    /// </summary>
    public class GameMsg_S2C_ValidChargeDevice : GameMsgBase
    {
        public List<string> m_RechargeBlacklist = new List<string>();

        public GameMsg_S2C_ValidChargeDevice()
            : base(GameMsgType.MSG_S2C_ValidChargeDevice)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_RechargeBlacklist.Clear();
            ushort rechargeBlacklistCount = DataIn.GetUShort();
            for (int i = 0; i < rechargeBlacklistCount; ++i)
            {
                // Strings are added as sent, with duplicates and empty entries kept; a count of 0
                // leaves the list empty.
                m_RechargeBlacklist.Add(DataIn.GetPerfixString());
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_ValidChargeDevice();
        }
    }
}
