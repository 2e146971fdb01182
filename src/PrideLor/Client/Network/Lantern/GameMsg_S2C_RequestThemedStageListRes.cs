/*
 * Decodes the themed stage list: a ushort-counted list of picture names, then a ushort-counted
 * list of zone briefs decoded by LanternInstanceZoneBriefInfo. Both lists come from one stream, so
 * the picture list must be read in full before the zone count.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Lantern
{
    /// <summary>
    /// The themed zones and their pictures.
    /// </summary>
    public class GameMsg_S2C_RequestThemedStageListRes : GameMsgBase
    {
        public List<string> m_ThemedPicNameList = new List<string>();
        public List<LanternInstanceZoneBriefInfo> m_ThemedStageList = new List<LanternInstanceZoneBriefInfo>();

        public GameMsg_S2C_RequestThemedStageListRes()
            : base(GameMsgType.MSG_S2C_RequestThemedStageListRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_ThemedPicNameList.Clear();
            ushort themedPicNameListCount = DataIn.GetUShort();
            for (int i = 0; i < themedPicNameListCount; ++i)
            {
                m_ThemedPicNameList.Add(DataIn.GetPerfixString());
            }
            m_ThemedStageList.Clear();
            // This count is independent of the picture count, so the lengths of the two lists need
            // not match.
            ushort themedStageListCount = DataIn.GetUShort();
            for (int i = 0; i < themedStageListCount; ++i)
            {
                // Each entry gets its own brief object, decoded in wire order and appended after
                // the previous one.
                LanternInstanceZoneBriefInfo info = new LanternInstanceZoneBriefInfo();
                info.doDecode(DataIn);
                m_ThemedStageList.Add(info);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RequestThemedStageListRes();
        }
    }
}
