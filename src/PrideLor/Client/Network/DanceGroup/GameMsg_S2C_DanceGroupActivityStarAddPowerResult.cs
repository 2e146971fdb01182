namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The answer to adding power to the star activity, with its star level and power now; 0 is success.
    /// </summary>
    public class GameMsg_S2C_DanceGroupActivityStarAddPowerResult : GameMsgBase
    {
        public ushort m_nResult;
        public ushort m_nStarLevel;
        public uint m_nCurrentPowerValue;

        public GameMsg_S2C_DanceGroupActivityStarAddPowerResult()
            : base(GameMsgType.MSG_S2C_DanceGroupActivityStarAddPowerResult)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nResult = DataIn.GetUShort();
            m_nStarLevel = DataIn.GetUShort();
            m_nCurrentPowerValue = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_DanceGroupActivityStarAddPowerResult();
        }
    }
}
