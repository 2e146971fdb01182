namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// Asks for a fairy land reward by its type (0 the last season rank reward).
    /// </summary>
    public class GameMsg_C2S_FairyLandReward : GameMsgBase
    {
        public byte m_nRewardType;

        public GameMsg_C2S_FairyLandReward()
            : base(GameMsgType.MSG_C2S_FairyLandReward)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_nRewardType);

            return true;
        }
    }
}
