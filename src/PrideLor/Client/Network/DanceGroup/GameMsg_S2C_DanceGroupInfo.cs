/*
 * Extends the full dance group info with one leading byte, m_ClickPlace, which is read before the
 * inherited fields.
 */
namespace PrideLor.Client.Network.DanceGroup
{
    public class GameMsg_S2C_DanceGroupInfo : GameMsg_S2C_SendDanceGroupInfo
    {
        public byte m_ClickPlace;

        public GameMsg_S2C_DanceGroupInfo()
            : base(GameMsgType.MSG_S2C_DanceGroupInfo)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // This byte comes first in the data, so it must be read before base.doDecode consumes
            // the rest.
            m_ClickPlace = DataIn.GetByte();
            return base.doDecode(DataIn);
        }

        public static new GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_DanceGroupInfo();
        }
    }
}
