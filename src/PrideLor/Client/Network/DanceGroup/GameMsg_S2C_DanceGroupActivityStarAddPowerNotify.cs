/*
 * Reports a star level and its current power value. They are read in that order, first an unsigned
 * short and then an unsigned int.
 */
namespace PrideLor.Client.Network.DanceGroup
{
    public class GameMsg_S2C_DanceGroupActivityStarAddPowerNotify : GameMsgBase
    {
        public ushort m_nStarLevel;
        public uint m_nCurrentValue;

        public GameMsg_S2C_DanceGroupActivityStarAddPowerNotify()
            : base(GameMsgType.MSG_S2C_DanceGroupActivityStarAddPowerNotify)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The read order must match the sender's. If the two reads were swapped, both fields
            // would take the wrong bytes.
            m_nStarLevel = DataIn.GetUShort();
            m_nCurrentValue = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_DanceGroupActivityStarAddPowerNotify();
        }
    }
}
