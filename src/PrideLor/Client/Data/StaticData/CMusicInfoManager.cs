/*
 * Gives out one shared CMusicInfoManager, created the first time MusicDataMgr is read and reused
 * after that.
 */
namespace PrideLor.Client.Data.StaticData
{
    public class CMusicInfoManager
    {
        private static CMusicInfoManager s_MusicDataMgr;

        public static CMusicInfoManager MusicDataMgr
        {
            get
            {
                if (s_MusicDataMgr == null)
                {
                    s_MusicDataMgr = new CMusicInfoManager();
                }
                return s_MusicDataMgr;
            }
        }

        public void DestoryBoard()
        {
        }
    }
}
