/*
 * Holds one shared settings instance whose vertical sync count reads and writes Unity's
 * QualitySettings directly, so it always reflects the current setting.
 */
using UnityEngine;

namespace PrideLor.Client.Data.Setting
{
    /// <summary>
    /// The running game's display settings.
    /// </summary>
    public class GameSetting
    {
        private static GameSetting s_GameSetting = new GameSetting();

        public static GameSetting gameSetting
        {
            get { return s_GameSetting; }
        }

        public void InitGameSetting(GameObject owner, bool bShowFrame, int nVSyncCount)
        {
            // In Unity, 0 turns vertical sync off and 1 waits for every vertical blank.
            VSyncCount = nVSyncCount;
        }

        public int VSyncCount
        {
            get { return QualitySettings.vSyncCount; }
            set { QualitySettings.vSyncCount = value; }
        }
    }
}
