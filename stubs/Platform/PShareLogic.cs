// Stand-in for the phone platform SDK bridge (PShareLogic): the share service.
public static class PShareLogic
{
    public static void Share2MicroBlog(string filePath, string shareContent, string platform, string shareuiFlag)
    {
        UnityEngine.Debug.Log("PShareLogic, no share service for " + filePath);
    }

    public static void Share2WeChat(string filePath)
    {
        UnityEngine.Debug.Log("PShareLogic, no share service for " + filePath);
    }
}
