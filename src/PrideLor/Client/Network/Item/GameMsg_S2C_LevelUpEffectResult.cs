namespace PrideLor.Client.Network.Item
{
    /// <summary>
    /// A cloth effect levelled up: the cloth's item type and its new effect id.
    /// </summary>
    public class GameMsg_S2C_LevelUpEffectResult : GameMsgBase
    {
        public uint m_ItemType;
        public uint m_EffectId;

        public GameMsg_S2C_LevelUpEffectResult()
            : base(GameMsgType.MSG_S2C_LevelUpEffectResult)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_ItemType = DataIn.GetUInt();
            m_EffectId = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_LevelUpEffectResult();
        }
    }
}
