namespace PrideLor.Client.Network.Item
{
    /// <summary>
    /// Asks to level up the cloth effect of the cloth in one bag column and slot.
    /// </summary>
    public class GameMsg_C2S_LevelUpEffect : GameMsgBase
    {
        public byte m_nColumn;
        public ushort m_nSlot;

        public GameMsg_C2S_LevelUpEffect()
            : base(GameMsgType.MSG_C2S_LevelUpEffect)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_nColumn);
            DataOut.PutUShort(m_nSlot);
            return true;
        }
    }
}
