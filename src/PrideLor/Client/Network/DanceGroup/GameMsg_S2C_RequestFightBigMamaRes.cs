/*
 * Decodes the answer to a boss fight request: an error byte, a StageRoomInfo, a check key string,
 * and the stage as a byte array, always in that order. The room info type comes from the Room
 * namespace. A protected constructor lets subclasses reuse this layout.
 */
using PrideLor.Client.Network.Room;

namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// Answer to a boss fight request: error (0 for none), then the room, check key and stage bytes.
    /// </summary>
    public class GameMsg_S2C_RequestFightBigMamaRes : GameMsgBase
    {
        public byte m_nErrorType;
        public StageRoomInfo m_RoomInfo = new StageRoomInfo();
        public string m_strCheckKey = string.Empty;
        public byte[] m_szStage;

        public GameMsg_S2C_RequestFightBigMamaRes()
            : base(GameMsgType.MSG_S2C_RequestFightBigMamaRes)
        {
        }

        protected GameMsg_S2C_RequestFightBigMamaRes(GameMsgType msgType)
            : base(msgType)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nErrorType = DataIn.GetByte();
            // Unlike the ceremony answer, the room is decoded whatever the error, so every field
            // is read on each message.
            m_RoomInfo.doDecode(DataIn);
            m_strCheckKey = DataIn.GetPerfixString();
            m_szStage = DataIn.GetPerfixBytes();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RequestFightBigMamaRes();
        }
    }
}
