using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.Divorce
{
    /// <summary>
    /// The main player's side in the divorce flow.
    /// </summary>
    public class DivorceData
    {
        public static bool m_SmallRoleId = false;

        public static void SerializeDivorceData(NetReadBuffer DataIn)
        {
            m_SmallRoleId = DataIn.GetBool();
        }

        public static void ClearDivorceCache()
        {
            m_SmallRoleId = false;
        }
    }
}
