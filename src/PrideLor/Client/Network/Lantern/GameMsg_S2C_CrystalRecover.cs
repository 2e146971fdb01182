/*
 * Decodes a crystal recovery update: the current crystal count, then the countdown, both
 * little-endian ushorts, four bytes read in all.
 */
namespace PrideLor.Client.Network.Lantern
{
    public class GameMsg_S2C_CrystalRecover : GameMsgBase
    {
        public ushort m_CurCrystal;
        public ushort m_Countdown;

        public GameMsg_S2C_CrystalRecover()
            : base(GameMsgType.MSG_S2C_CrystalRecover)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_CurCrystal = DataIn.GetUShort();
            // The countdown is a whole ushort here, unlike the float m_CrystalCountdown of the
            // base-info message.
            m_Countdown = DataIn.GetUShort();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_CrystalRecover();
        }
    }
}
