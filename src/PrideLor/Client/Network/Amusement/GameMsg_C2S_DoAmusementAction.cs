namespace PrideLor.Client.Network.Amusement
{
    /// <summary>
    /// An action in the amusement room (use a device, pose ...): its type, then its parameter.
    /// </summary>
    public class GameMsg_C2S_DoAmusementAction : GameMsgBase
    {
        public byte m_ActionType;
        public AmusementActionParam m_Param;

        public GameMsg_C2S_DoAmusementAction()
            : base(GameMsgType.MSG_C2S_DoAmusementAction)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_ActionType);
            m_Param.doEncode(DataOut);
            return true;
        }
    }
}
