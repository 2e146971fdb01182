/*
 * Server notice of a VIP level-up reward, carrying only the VIP level as a ushort; doDecode always
 * returns true.
 */
namespace PrideLor.Client.Network.VIP
{
    public class GameMSG_S2C_LevelUpReward : GameMsgBase
    {
        public ushort m_nVIPLevel;

        public GameMSG_S2C_LevelUpReward()
            : base(GameMsgType.MSG_S2C_LevelUpReward)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nVIPLevel = DataIn.GetUShort();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMSG_S2C_LevelUpReward();
        }
    }
}
