/*
 * Decodes the answer to an upgrade request: the result, the new level, then three resource caps.
 */
namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The answer to upgrading the dance group: its new level and resource caps; 0 is success.
    /// </summary>
    public class GameMsg_S2C_RequestUpgradeGroupResult : GameMsgBase
    {
        public ushort m_nResult;
        public ushort m_nCurLevel;
        public uint m_nNewMaxResA;
        public uint m_nNewMaxResB;
        public uint m_nNewMaxResC;

        public GameMsg_S2C_RequestUpgradeGroupResult()
            : base(GameMsgType.MSG_S2C_RequestUpgradeGroupResult)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Two ushorts come first, then three uints for caps A, B and C in that order. The caps
            // are read even when the result is nonzero, so a failed upgrade still carries values
            // for them.
            m_nResult = DataIn.GetUShort();
            m_nCurLevel = DataIn.GetUShort();
            m_nNewMaxResA = DataIn.GetUInt();
            m_nNewMaxResB = DataIn.GetUInt();
            m_nNewMaxResC = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RequestUpgradeGroupResult();
        }
    }
}
