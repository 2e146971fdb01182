namespace PrideLor.Client.Network.Couple
{
    /// <summary>
    /// Refuses a proposal, with the reason shown to the proposer.
    /// </summary>
    public class GameMsg_C2S_RefuseCoupleApply : GameMsgBase
    {
        public uint m_RoleId;
        public string m_Reason = string.Empty;

        public GameMsg_C2S_RefuseCoupleApply()
            : base(GameMsgType.MSG_C2S_RefuseCoupleApply)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_RoleId);
            DataOut.PutString(m_Reason);
            return true;
        }
    }
}
