namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// Asks for the boss guide reward of a type (0 finished, 1 skipped).
    /// </summary>
    public class GameMsg_C2S_RequestBigMamaGuideReward : GameMsgBase
    {
        public byte m_nRewardType;

        public GameMsg_C2S_RequestBigMamaGuideReward()
            : base(GameMsgType.MSG_C2S_RequestBigMamaGuideReward)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_nRewardType);

            return true;
        }
    }
}
