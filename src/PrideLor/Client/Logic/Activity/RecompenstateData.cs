/*
 * Keeps the open flag of the recompenstate event, overwritten from each sync message passed in.
 */
using PrideLor.Client.Network.Activity;

namespace PrideLor.Client.Logic.Activity
{
    public static class RecompenstateData
    {
        public static bool m_IsOpen = false;

        public static void SerializeRecompenstateData(GameMsg_S2C_SyncRecompenstateData msg)
        {
            m_IsOpen = msg.m_bIsOpen;
        }
    }
}
