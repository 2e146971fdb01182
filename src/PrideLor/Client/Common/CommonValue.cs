using UnityEngine;

namespace PrideLor.Client.Common
{
    public static class CommonValue
    {
        /// <summary>
        /// Photos go under the program's writable data folder.
        /// </summary>
        public static string CaptureRelativeDir = "Capture/";
        public static string CaptureAbsoluteDir = Application.persistentDataPath + "/" + CaptureRelativeDir;

        /// <summary>
        /// Static data: the downloaded copy first, then the one shipped with the program.
        /// </summary>
        public static string StaDataDir = Application.persistentDataPath + "/Data/";
        public static string InStaDataDir = "Resources/Data/";
    }
}
