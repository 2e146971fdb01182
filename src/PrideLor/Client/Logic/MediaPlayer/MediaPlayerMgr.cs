using UnityEngine;

namespace PrideLor.Client.Logic.MediaPlayer
{
    /// <summary>
    /// The background music player.
    /// </summary>
    public static class MediaPlayerMgr
    {
        public static bool m_bPlaying = false;

        /// <summary>
        /// The window dock the player's controls hang under (null: not shown).
        /// </summary>
        public static Transform m_MediaDock = null;

        public static void AttachMedia(Transform dock)
        {
            m_MediaDock = dock;
        }

        public static void DettachMedia()
        {
            m_MediaDock = null;
        }

        public static void StartMusic()
        {
            m_bPlaying = true;
        }

        public static void StopMusic()
        {
            m_bPlaying = false;
        }
    }
}
