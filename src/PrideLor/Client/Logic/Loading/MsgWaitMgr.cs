/*
 * Waits for any of a set of reply message types on one observer, registered with NetworkMgr on
 * first use. StartWaiting replaces any earlier set with the new one, and the first listed reply
 * that arrives clears them all.
 */
using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.Loading
{
    /// <summary>
    /// The answers awaited after a request; the first to arrive ends the wait.
    /// </summary>
    public static class MsgWaitMgr
    {
        private static NetMsgObserver s_Observer = null;

        public static void StartWaiting(params GameMsgType[] msgTypes)
        {
            if (s_Observer == null)
            {
                s_Observer = new NetMsgObserver();
                NetworkMgr.AddObserver(s_Observer);
            }
            // Clears the previous wait so an earlier set of types does not linger.
            StopWaiting();
            foreach (GameMsgType msgType in msgTypes)
            {
                s_Observer.AddNetMsgProcessor(msgType, OnAnswer);
            }
        }

        public static void StopWaiting()
        {
            if (s_Observer != null)
            {
                s_Observer.ClearNetMsgProcessor();
            }
        }

        /// <summary>
        /// The reply's content is ignored; its arrival only ends the wait.
        /// </summary>
        private static void OnAnswer(GameMsgBase msg)
        {
            StopWaiting();
        }
    }
}
