using PrideLor.Client.Network.Activity;

namespace PrideLor.Client.Logic.Activity
{
    /// <summary>
    /// A share activity: whether a first share still earns its reward, and the mall's share texts.
    /// </summary>
    public class ShareActivityInfo
    {
        public bool m_IsOpenShare = false;
        public CMallShareActivity m_MallShareInfo = new CMallShareActivity();
    }
}
