namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// Asks to create a fairy land room, saying whether it is the guide room.
    /// </summary>
    public class GameMsg_C2S_CreateFairyLandRoom : GameMsgBase
    {
        public bool m_bIsGuide;

        public GameMsg_C2S_CreateFairyLandRoom()
            : base(GameMsgType.MSG_C2S_CreateFairyLandRoom)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutBool(m_bIsGuide);

            return true;
        }
    }
}
