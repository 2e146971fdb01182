/*
 * Decodes the main plot's stage list: a ushort-counted list of picture names, then a
 * ushort-counted list of zone briefs, each decoded by LanternInstanceZoneBriefInfo. Both come from
 * one stream, so the whole picture list must be read before the zone count.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Lantern
{
    /// <summary>
    /// The main plot's zones and their pictures.
    /// </summary>
    public class GameMsg_S2C_RequestMainStageListRes : GameMsgBase
    {
        public List<string> m_MainPicNameList = new List<string>();
        public List<LanternInstanceZoneBriefInfo> m_MainStageList = new List<LanternInstanceZoneBriefInfo>();

        public GameMsg_S2C_RequestMainStageListRes()
            : base(GameMsgType.MSG_S2C_RequestMainStageListRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_MainPicNameList.Clear();
            ushort mainPicNameListCount = DataIn.GetUShort();
            for (int i = 0; i < mainPicNameListCount; ++i)
            {
                m_MainPicNameList.Add(DataIn.GetPerfixString());
            }
            m_MainStageList.Clear();
            // The picture count and the zone count are read separately, so the two lists can
            // differ in length.
            ushort mainStageListCount = DataIn.GetUShort();
            for (int i = 0; i < mainStageListCount; ++i)
            {
                // A new brief is made for each entry, so every list element is its own object.
                LanternInstanceZoneBriefInfo info = new LanternInstanceZoneBriefInfo();
                info.doDecode(DataIn);
                m_MainStageList.Add(info);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RequestMainStageListRes();
        }
    }
}
