using System.Collections.Generic;

namespace PrideLor.Client.Logic.MediaPlayer
{
    public static class MediaPlayerData
    {
        public static List<string> m_PlayList = new List<string>();

        public static void DestroyMediaData()
        {
            MediaPlayerMgr.StopMusic();
            m_PlayList.Clear();
        }
    }
}
