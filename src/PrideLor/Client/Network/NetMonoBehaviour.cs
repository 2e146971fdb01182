using UnityEngine;

namespace PrideLor.Client.Network
{
    /// <summary>
    /// A script that receives messages: its observer is known to NetworkMgr while the script lives.
    /// </summary>
    public class NetMonoBehaviour : MonoBehaviour
    {
        private NetMsgObserver m_NetObserver = new NetMsgObserver();

        protected virtual void Awake()
        {
            NetworkMgr.AddObserver(m_NetObserver);
        }

        protected NetMsgObserver NetObserver
        {
            get { return m_NetObserver; }
        }

        protected virtual void OnDestroy()
        {
            NetworkMgr.RemoveObserver(m_NetObserver);
        }
    }
}
