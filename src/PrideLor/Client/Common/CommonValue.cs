using UnityEngine;

namespace PrideLor.Client.Common
{
    /// <summary>
    /// Values shared across the client: folders, and the network the platform reports.
    /// </summary>
    public static class CommonValue
    {
        public static NetworkType NetWorkType { get; set; }

        public static byte PhoneOS { get; set; }

        public const string AudioExtensionType = ".ogg";
        public const AudioType AudioType = UnityEngine.AudioType.OGGVORBIS;

        public static string ClientVerDir
        {
            get { return Application.persistentDataPath + "/ClientVer/"; }
        }

        public static string ServerVerDir
        {
            get { return Application.persistentDataPath + "/ServerVer/"; }
        }

        public static string InClientVerDir
        {
            get { return Application.streamingAssetsPath + "/ClientVer/"; }
        }

        public static string InServerVerDir
        {
            get { return Application.streamingAssetsPath + "/ServerVer/"; }
        }

        // Relative to the resource download URL.
        public const string NetVerDir = "Config/";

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
