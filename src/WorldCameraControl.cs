/*
 * Keeps a camera's local pose across disable and enable. The pose is held in statics, so all
 * instances share one cache. ClearCache makes the next enable keep the object's own pose.
 */
using UnityEngine;

public class WorldCameraControl : MonoBehaviour
{
    private static bool s_bHasCache = false;
    private static Vector3 s_CachePosition;
    private static Quaternion s_CacheRotation;

    void OnEnable()
    {
        if (s_bHasCache)
        {
            transform.localPosition = s_CachePosition;
            transform.localRotation = s_CacheRotation;
        }
    }

    void OnDisable()
    {
        s_CachePosition = transform.localPosition;
        s_CacheRotation = transform.localRotation;
        s_bHasCache = true;
    }

    public static void ClearCache()
    {
        s_bHasCache = false;
    }
}
