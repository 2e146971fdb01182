namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// Asks for the info of a fairy land level.
    /// </summary>
    public class GameMsg_C2S_FairyLandChapterInfo : GameMsgBase
    {
        public int m_nLevelId;

        public GameMsg_C2S_FairyLandChapterInfo()
            : base(GameMsgType.MSG_C2S_FairyLandChapterInfo)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutInt(m_nLevelId);

            return true;
        }
    }
}
