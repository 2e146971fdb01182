using PrideLor.Client.Network.DanceGroup;

namespace PrideLor.Client.Logic.DanceGroup
{
    /// <summary>
    /// The main player's dance group, while the player has one.
    /// </summary>
    public class MyDanceGroupData
    {
        public static bool m_HasDanceGroup = false;
        public static DanceGroupInfo m_MyGroupInfo = null;
        public static uint m_MyGroupId = 0;
        public static byte m_MyPosition = 0;

        public static bool HasDanceGroup
        {
            get { return m_HasDanceGroup; }
        }
    }
}
