/*
 * Static music hooks for attaching to a dock, detaching, starting and stopping; every body is
 * empty, so none of them has an effect.
 */
using UnityEngine;

namespace PrideLor.Client.Logic.MediaPlayer
{
    /// <summary>
    /// The background music player.
    /// </summary>
    public static class MediaPlayerMgr
    {
        public static void AttachMedia(Transform dock)
        {
        }

        public static void DettachMedia()
        {
        }

        public static void StartMusic()
        {
        }

        public static void StopMusic()
        {
        }
    }
}
