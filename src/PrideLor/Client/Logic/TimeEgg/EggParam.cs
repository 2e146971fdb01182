using PrideLor.Client.Common;

namespace PrideLor.Client.Logic.TimeEgg
{
    /// <summary>
    /// What the time capsule settings window opens with: the partner and whether the player invited it.
    /// </summary>
    public class EggParam
    {
        public uint m_nRoleID;
        public bool m_bIsInviter;
        public string m_CoupleName = string.Empty;
        public Sex_Type m_CoupleSex;
    }
}
