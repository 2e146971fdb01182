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

        /// <summary>
        /// The switches the server has sent; a feature it has not named is off.
        /// </summary>
        public Dictionary<FunctionSwitch, bool> m_FunctionStates = new Dictionary<FunctionSwitch, bool>();

        public bool GetFunctionState(FunctionSwitch function)
        {
            bool isOpen;
            return m_FunctionStates.TryGetValue(function, out isOpen) && isOpen;
        }
    }
}
