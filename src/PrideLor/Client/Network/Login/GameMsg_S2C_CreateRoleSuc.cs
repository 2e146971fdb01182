/*
 * Decodes the player's role record: identity, level and currencies, then VIP and line data,
 * progress flags, the payment string, a table of function switches, and finally recharge flags and
 * an interval. Every field comes from one stream in a fixed wire order, so adding or moving a read
 * shifts every field after it.
 */
using System.Collections.Generic;
using PrideLor.Client.Common;

namespace PrideLor.Client.Network.Login
{
    /// <summary>
    /// The player's role, sent once it is created or logged in: its attributes, its payment account and the server's switches.
    /// </summary>
    public class GameMsg_S2C_CreateRoleSuc : GameMsgBase
    {
        public uint m_nRoleID = 0;
        public string m_strRoleName = string.Empty;
        public bool m_bIsBoy = false;
        public ushort m_nLevel = 0;
        public uint m_nMoney = 0;
        public uint m_nPt = 0;
        public uint m_nPtTotal = 0;
        public uint m_nPtBind = 0;
        public uint m_nChange = 0;
        public bool m_bIsVIP = false;
        public int m_nVIPLevel = 0;
        public int m_nCurLineID = 0;
        public string m_strCurLineName = string.Empty;
        public bool m_bHasFirstReCharge = false;
        public bool m_bCompleteTeachGuide = false;
        public bool m_bCompleteDanceAni = false;
        // "<account id>_<server id>"
        public string m_strPayment = string.Empty;
        public Dictionary<FunctionSwitch, bool> m_FunctionStates = new Dictionary<FunctionSwitch, bool>();
        public bool m_bInvitationIsOpen = false;
        public bool m_bRechargeOpen = false;
        public bool m_bFirstRechargeOpen = false;
        public int m_nUpdateLBSPosInterval = 0;

        public GameMsg_S2C_CreateRoleSuc()
            : base(GameMsgType.MSG_S2C_CreateRoleSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nRoleID = DataIn.GetUInt();
            m_strRoleName = DataIn.GetPerfixString();
            m_bIsBoy = DataIn.GetBool();
            m_nLevel = DataIn.GetUShort();
            // Five uint currency fields follow in this order, four bytes each, twenty bytes in
            // all.
            m_nMoney = DataIn.GetUInt();
            m_nPt = DataIn.GetUInt();
            m_nPtTotal = DataIn.GetUInt();
            m_nPtBind = DataIn.GetUInt();
            m_nChange = DataIn.GetUInt();
            m_bIsVIP = DataIn.GetBool();
            // The VIP level is a signed 32-bit int here, not a byte as in the lantern invitation.
            m_nVIPLevel = DataIn.GetInt();
            m_nCurLineID = DataIn.GetInt();
            m_strCurLineName = DataIn.GetPerfixString();
            m_bHasFirstReCharge = DataIn.GetBool();
            m_bCompleteTeachGuide = DataIn.GetBool();
            m_bCompleteDanceAni = DataIn.GetBool();
            m_strPayment = DataIn.GetPerfixString();
            // Clearing first means a repeated decode on this object keeps no switches from an
            // earlier body.
            m_FunctionStates.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                // The byte is cast straight to FunctionSwitch, so any value read becomes a key,
                // and a one-byte state follows it.
                FunctionSwitch function = (FunctionSwitch)DataIn.GetByte();
                // The indexer overwrites, so when a switch appears twice the later state wins; for
                // example, entries (3, true) then (3, false) leave key 3 false.
                m_FunctionStates[function] = DataIn.GetBool();
            }
            m_bInvitationIsOpen = DataIn.GetBool();
            m_bRechargeOpen = DataIn.GetBool();
            m_bFirstRechargeOpen = DataIn.GetBool();
            // This field is read last, so a body that ends before it throws EndOfStreamException
            // and NetworkMgr drops the whole message.
            m_nUpdateLBSPosInterval = DataIn.GetInt();

            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_CreateRoleSuc();
        }
    }
}
