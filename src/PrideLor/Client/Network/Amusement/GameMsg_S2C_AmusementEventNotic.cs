/*
 * Decodes the server's notice that an amusement room event has begun. doDecode reads the event id,
 * compares it with AmusementEvent values to choose a parameter class, and reads that event's
 * fields into it. The result is stored as its base type, AmusementEventParam.
 */
using PrideLor.Client.Common;
namespace PrideLor.Client.Network.Amusement
{
    /// <summary>
    /// An event of the amusement room starts: its id, then its state.
    /// </summary>
    public class GameMsg_S2C_AmusementEventNotic : GameMsgBase
    {
        public uint m_EventID;
        public AmusementEventParam m_Param;

        public GameMsg_S2C_AmusementEventNotic()
            : base(GameMsgType.MSG_S2C_AmusementEventNotic)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_EventID = DataIn.GetUInt();
            // Each branch reads its own layout. The merry-go-round reads a float duration and then
            // a length-prefixed string, while the other two read only a float. An id matching none
            // of them reads nothing more and leaves m_Param as it was, which is null on a fresh
            // instance.
            if (m_EventID == (uint)AmusementEvent.MerryGoRound)
            {
                AmusementEventParam_MerryGoRound param = new AmusementEventParam_MerryGoRound();
                param.m_Duration = DataIn.GetFloat();
                param.m_MusicName = DataIn.GetPerfixString();
                m_Param = param;
            }
            else if (m_EventID == (uint)AmusementEvent.PushSwing)
            {
                AmusementEventParam_PushSwing param = new AmusementEventParam_PushSwing();
                param.m_Duration = DataIn.GetFloat();
                m_Param = param;
            }
            else if (m_EventID == (uint)AmusementEvent.UnderseaBoat)
            {
                AmusementEventParam_UnderseaBoat param = new AmusementEventParam_UnderseaBoat();
                param.m_Duration = DataIn.GetFloat();
                m_Param = param;
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_AmusementEventNotic();
        }
    }
}
