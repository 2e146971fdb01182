namespace PrideLor.Client.Logic.MediaPlayer
{
    /// <summary>
    /// The background music player.
    /// </summary>
    public static class MediaPlayerMgr
    {
        public static bool m_bPlaying = false;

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
