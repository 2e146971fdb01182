using UnityEngine;

namespace PrideLor.Client.Common
{
    /// <summary>
    /// Values shared across the client: folders, and the network the platform reports.
    /// </summary>
    public static class CommonValue
    {
        public static NetworkType NetWorkType { get; set; }

        /// <summary>
        /// The phone system the client runs on, as the server numbers it.
        /// </summary>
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
        public static string StaDataWWWDir = "file://" + StaDataDir;
        public static string InStaDataWWWDir = "file://" + Application.streamingAssetsPath + "/Data/";

        // Relative to the resource download URL.
        public const string NetStaDataDir = "Data/";

        public static string ConfDir = Application.persistentDataPath + "/Conf/";
        public static string LogDir = Application.persistentDataPath + "/Log/";

        public static Package_Type s_PackageType;
        public static string PackageSize = string.Empty;

        public static int ChargeVersion = 1;
    }
}
