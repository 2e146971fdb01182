/*
 * Tearing down media data only stops the music through MediaPlayerMgr.
 */
namespace PrideLor.Client.Logic.MediaPlayer
{
    public static class MediaPlayerData
    {
        public static void DestroyMediaData()
        {
            MediaPlayerMgr.StopMusic();
        }
    }
}
