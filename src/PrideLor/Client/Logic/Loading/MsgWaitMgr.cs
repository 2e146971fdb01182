using System.Collections.Generic;
using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.Loading
{
    /// <summary>
    /// Holds the player's input after a request until one of the awaited answers arrives.
    /// </summary>
    public static class MsgWaitMgr
    {
        public static List<GameMsgType> s_WaitingTypes = new List<GameMsgType>();

        private static NetMsgObserver s_Observer = null;

        public static void StartWaiting(params GameMsgType[] msgTypes)
        {
            if (s_Observer == null)
            {
                s_Observer = new NetMsgObserver();
                NetworkMgr.AddObserver(s_Observer);
            }
            StopWaiting();
            foreach (GameMsgType msgType in msgTypes)
            {
                s_WaitingTypes.Add(msgType);
                s_Observer.AddNetMsgProcessor(msgType, OnAnswer);
            }
        }

        public static void StopWaiting()
        {
            s_WaitingTypes.Clear();
            if (s_Observer != null)
            {
                s_Observer.ClearNetMsgProcessor();
            }
        }

        private static void OnAnswer(GameMsgBase msg)
        {
            StopWaiting();
        }
    }
}
