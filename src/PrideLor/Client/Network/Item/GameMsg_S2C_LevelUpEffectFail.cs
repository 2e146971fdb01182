namespace PrideLor.Client.Network.Item
{
    /// <summary>
    /// A cloth effect level-up was refused, with the item error code.
    /// </summary>
    public class GameMsg_S2C_LevelUpEffectFail : GameMsgBase
    {
        public uint m_nError;

        public GameMsg_S2C_LevelUpEffectFail()
            : base(GameMsgType.MSG_S2C_LevelUpEffectFail)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nError = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_LevelUpEffectFail();
        }
    }
}
