/*
 * Decodes a successful amusement action. doDecode reads a one-byte action type and asks
 * AmusementActionParam.CreateParam for the matching parameter object. That object then decodes the
 * rest of the body itself.
 */
namespace PrideLor.Client.Network.Amusement
{
    /// <summary>
    /// An action done in the amusement room: its type, then its parameter.
    /// </summary>
    public class GameMsg_S2C_DoAmusementActionSuc : GameMsgBase
    {
        public byte m_ActionType;
        public AmusementActionParam m_Param;

        public GameMsg_S2C_DoAmusementActionSuc()
            : base(GameMsgType.MSG_S2C_DoAmusementActionSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_ActionType = DataIn.GetByte();
            m_Param = AmusementActionParam.CreateParam(m_ActionType);
            // When CreateParam gives null, the remaining bytes stay unread and m_Param stays null,
            // yet doDecode still returns true.
            if (m_Param != null)
            {
                m_Param.doDecode(DataIn);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_DoAmusementActionSuc();
        }
    }
}
