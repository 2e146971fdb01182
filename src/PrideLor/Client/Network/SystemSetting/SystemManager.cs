using System.Collections.Generic;
using PrideLor.Client.Common;

namespace PrideLor.Client.Network.SystemSetting
{
    /// <summary>
    /// The system settings the server gives the client.
    /// </summary>
    public class SystemManager
    {
        public static SystemManager SysMgr = new SystemManager();

        public byte m_DefPlayerMoveType = 0;

        public bool m_InvitationIsOpen = false;

        public bool m_RechargeOpen = false;

        public bool m_FirstRechargeOpen = false;

        // Seconds between two reports of the player's position while LBS is on.
        public int m_nUpdateLBSPosInterval = 0;

        public string m_LoadingAD = string.Empty;

        /// <summary>
        /// The switches the server has sent; a feature it has not named is off.
        /// </summary>
        public Dictionary<FunctionSwitch, bool> m_FunctionStates = new Dictionary<FunctionSwitch, bool>();

        public bool GetFunctionState(FunctionSwitch function)
        {
            bool isOpen;
            return m_FunctionStates.TryGetValue(function, out isOpen) && isOpen;
        }

        /// <summary>
        /// Forgets what the server sent, as at the end of a session.
        /// </summary>
        public void DestroySysData()
        {
            m_FunctionStates.Clear();
            m_InvitationIsOpen = false;
            m_RechargeOpen = false;
            m_FirstRechargeOpen = false;
            m_nUpdateLBSPosInterval = 0;
        }
    }
}
