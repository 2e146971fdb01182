using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Network.Share;

namespace PrideLor.Client.Logic.Share
{
    /// <summary>
    /// Whether a first share of each kind still earns its reward, as the server last said, and the text a share carries after its window flag.
    /// </summary>
    public static class ShareData
    {
        public static string ExData = string.Empty;

        private static Dictionary<ShareUIFlag, bool> s_ShareStates = new Dictionary<ShareUIFlag, bool>();

        public static bool GetShareState(ShareUIFlag uiFlag)
        {
            bool canShare;
            return s_ShareStates.TryGetValue(uiFlag, out canShare) && canShare;
        }

        public static void UpdateShareState(GameMsg_S2C_CanSocialShareFirst msg)
        {
            s_ShareStates[(ShareUIFlag)msg.m_nUIFlag] = msg.m_bCanDoFirstShare;
        }

        public static void DestroyData()
        {
            s_ShareStates.Clear();
            ExData = string.Empty;
        }
    }
}
