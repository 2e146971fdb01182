/*
 * Decodes one stage brief, via LanternZoneStageBriefInfo.doDecode, into the m_StageInfo object
 * created along with the message.
 */
namespace PrideLor.Client.Network.Lantern
{
    /// <summary>
    /// The chosen stage of the current zone.
    /// </summary>
    public class GameMsg_S2C_SendZoneStageInfo : GameMsgBase
    {
        public LanternZoneStageBriefInfo m_StageInfo = new LanternZoneStageBriefInfo();

        public GameMsg_S2C_SendZoneStageInfo()
            : base(GameMsgType.MSG_S2C_SendZoneStageInfo)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The decode writes into the existing instance, so a reference to m_StageInfo taken
            // earlier sees the new values.
            m_StageInfo.doDecode(DataIn);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_SendZoneStageInfo();
        }
    }
}
