namespace PrideLor.Client.Network.Lantern
{
    /// <summary>
    /// No story could be given; the kind that was asked for.
    /// </summary>
    public class GameMsg_S2C_RequestLanternStoryFail : GameMsgBase
    {
        public byte m_StoryType;

        public GameMsg_S2C_RequestLanternStoryFail()
            : base(GameMsgType.MSG_S2C_RequestLanternStoryFail)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_StoryType = DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RequestLanternStoryFail();
        }
    }
}
