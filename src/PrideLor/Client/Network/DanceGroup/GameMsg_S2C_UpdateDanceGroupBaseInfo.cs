/*
 * Carries the changed details as a DanceGroupInfo decoded in place.
 */
namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The dance group's details have changed.
    /// </summary>
    public class GameMsg_S2C_UpdateDanceGroupBaseInfo : GameMsgBase
    {
        public DanceGroupInfo m_MyGroupInfo = new DanceGroupInfo();

        public GameMsg_S2C_UpdateDanceGroupBaseInfo()
            : base(GameMsgType.MSG_S2C_UpdateDanceGroupBaseInfo)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // DanceGroupInfo reads its own fields. It uses the same layout that opens the full
            // dance group info message.
            m_MyGroupInfo.doDecode(DataIn);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_UpdateDanceGroupBaseInfo();
        }
    }
}
