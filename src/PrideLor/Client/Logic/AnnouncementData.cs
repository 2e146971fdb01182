/*
 * Keeps the latest announcement list from the server in static storage. AnnouncementLogic
 * registers OnGetNewAnnounce for the update message, and that handler passes the message to
 * AnnouncementData.SerializeAnnounce. SerializeAnnounce replaces the version, then rebuilds the
 * full list and the hot-only list from the message entries. It numbers the entries and sorts hot
 * ones first, and readers get the lists through the static getters.
 */
using System.Collections.Generic;
using PrideLor.Client.Network.Activity;
using PrideLor.Client.Common;
using PrideLor.Client.Network;
using PrideLor.Client.Common.Messengers;

namespace PrideLor.Client.Logic
{
    namespace Announcement
    {
        /// <summary>
        /// 公告数据管理器
        /// </summary>
        public class AnnouncementData
        {
            /// <summary>
            /// 公告版本号
            /// </summary>
            private static int m_nAnnounceVersion = 0;
            /// <summary>
            /// 全部公告数据
            /// </summary>
            static private List<CAnnounceInfo> m_listAnnounceInfo = new List<CAnnounceInfo>();
            /// <summary>
            /// 热门公告数据
            /// </summary>
            static private List<CAnnounceInfo> m_listHotAnnounceInfo = new List<CAnnounceInfo>();
            /// <summary>
            /// 公告版本号
            /// </summary>
            public static int AnnounceVersion
            {
                get { return m_nAnnounceVersion; }
            }
            /// <summary>
            /// 全部公告
            /// </summary>
            public static List<CAnnounceInfo> ListAnnounce
            {
                // Returns the live list, not a copy, so a later update clears and refills the very
                // object a caller already holds.
                get { return m_listAnnounceInfo; }
            }
            /// <summary>
            /// 热门公告
            /// </summary>
            public static List<CAnnounceInfo> ListHotAnnounce
            {
                get { return m_listHotAnnounceInfo; }
            }

            /// <summary>
            /// Both lists hold the same CAnnounceInfo objects taken from the message, so a change
            /// to one entry shows in both lists and in the message.
            /// </summary>
            public static void SerializeAnnounce(GameMsg_S2C_UpdateAnnouncement msg)
            {
                m_nAnnounceVersion = msg.m_AnnounceVersion;
                m_listAnnounceInfo.Clear();
                m_listHotAnnounceInfo.Clear();
                for (int i = 0; i < msg.m_AnnounceList.Count; i++)
                {
                    // m_nIndex keeps the 1-based position from the server because sorting moves
                    // entries. Past 255 entries the byte cast wraps, so the 256th entry gets 0.
                    msg.m_AnnounceList[i].m_nIndex = (byte)(i + 1);
                    m_listAnnounceInfo.Add(msg.m_AnnounceList[i]);
                    if (msg.m_AnnounceList[i].m_bIsHot == true)
                    {
                        m_listHotAnnounceInfo.Add(msg.m_AnnounceList[i]);
                    }
                }
                // List.Sort does not keep the order of equal items, so the server order within the
                // hot and non-hot groups may not survive; m_nIndex still records it. In the hot
                // list every pair compares as equal.
                m_listAnnounceInfo.Sort(SortAnnounce);
                m_listHotAnnounceInfo.Sort(SortAnnounce);
            }

            /// <summary>
            /// 公告排序
            /// </summary>
            /// <param name="x"></param>
            /// <param name="y"></param>
            /// <returns></returns>
            private static int SortAnnounce(CAnnounceInfo x,CAnnounceInfo y)
            {
                // Hot sorts before non-hot: a hot x against a non-hot y gives -1, the reverse
                // gives 1, and two of the same kind give 0.
                if (x.m_bIsHot)
                {
                    if (y.m_bIsHot)
                    {
                        return 0;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    if (y.m_bIsHot)
                    {
                        return 1;
                    }
                    return 0;
                }
            }

            
        }
        /// <summary>
        /// 公告业务逻辑
        /// </summary>
        public class AnnouncementLogic : BaseLogic
        {
            public AnnouncementLogic(NetMsgObserver netObserver):base(netObserver)
            {
            }
            /// <summary>
            /// 注册消息处理句柄
            /// </summary>
            public override void RegistNetMessage()
            {
                base.RegistNetMessage();
                // Registration happens here, not in the constructor, so the owner must call
                // RegistNetMessage before any update arrives or the message goes unhandled.
                NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UpdateAnnouncement, new NetMsgProcessor(OnGetNewAnnounce));
            }

            public static AnnouncementLogic CreateLogic(NetMsgObserver netObserver)
            {
                //创建
                return new AnnouncementLogic(netObserver);
            }
            /// <summary>
            /// 收到获取公告的消息
            /// </summary>
            /// <param name="pMsgBase"></param>
            private void OnGetNewAnnounce(GameMsgBase pMsgBase)
            {
 
                    // The handler is registered only for the update message type, so the base
                    // message is cast straight to it.
                    GameMsg_S2C_UpdateAnnouncement msgGet = (GameMsg_S2C_UpdateAnnouncement)pMsgBase;
                    AnnouncementData.SerializeAnnounce(msgGet);
                
            }
        }

    }
}
