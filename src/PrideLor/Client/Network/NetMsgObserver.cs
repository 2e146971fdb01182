/*
 * Keeps, for each message type, one multicast NetMsgProcessor combined from every processor an
 * owner adds, and invokes it when NetworkMgr passes in a message of that type.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network
{
    public delegate void NetMsgProcessor(GameMsgBase msg);

    /// <summary>
    /// The processors one owner has added, by message type.
    /// </summary>
    public class NetMsgObserver
    {
        private Dictionary<GameMsgType, NetMsgProcessor> m_Processors = new Dictionary<GameMsgType, NetMsgProcessor>();

        public void AddNetMsgProcessor(GameMsgType msgType, NetMsgProcessor processor)
        {
            NetMsgProcessor old;
            // For a new type TryGetValue leaves old null, and null plus a delegate is that
            // delegate, so the first add needs no special case; adding the same processor twice
            // makes it run twice.
            m_Processors.TryGetValue(msgType, out old);
            m_Processors[msgType] = old + processor;
        }

        public void ClearNetMsgProcessor()
        {
            m_Processors.Clear();
        }

        public bool ProcessMsg(GameMsgBase msg)
        {
            NetMsgProcessor processor;
            if (!m_Processors.TryGetValue(msg.m_MsgType, out processor))
            {
                // False tells the caller that no processor is registered for this type.
                return false;
            }
            processor(msg);
            return true;
        }
    }
}
