// Stand-in for the phone platform SDK bridge (PT_ThirdNoticer): the object the platform's notices reach.
using UnityEngine;

public class PT_ThirdNoticer : MonoBehaviour
{
    private static PT_ThirdNoticer s_Noticer;

    public static void InitThirdNoticer()
    {
        if (s_Noticer == null)
        {
            GameObject go = new GameObject("PT_ThirdNoticer");
            DontDestroyOnLoad(go);
            s_Noticer = go.AddComponent<PT_ThirdNoticer>();
        }
    }
}
