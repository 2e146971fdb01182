using PrideLor.Client.Network.Room;

namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// Answer to starting a challenge storey: error (0 for none), then the room, check key and stage bytes.
    /// </summary>
    public class GameMsg_S2C_RequestStartChallengeRes : GameMsgBase
    {
        public byte m_nErrorType;
        public StageRoomInfo m_RoomInfo = new StageRoomInfo();
        public string m_strCheckKey = string.Empty;
        public byte[] m_szStage;

        public GameMsg_S2C_RequestStartChallengeRes()
            : base(GameMsgType.MSG_S2C_RequestStartChallengeRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nErrorType = DataIn.GetByte();
            m_RoomInfo.doDecode(DataIn);
            m_strCheckKey = DataIn.GetPerfixString();
            m_szStage = new byte[DataIn.GetUShort()];
            for (int i = 0; i < m_szStage.Length; ++i)
            {
                m_szStage[i] = DataIn.GetByte();
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RequestStartChallengeRes();
        }
    }
}
