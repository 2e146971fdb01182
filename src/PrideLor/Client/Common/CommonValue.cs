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
    }
}
