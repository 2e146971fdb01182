// Stand-in for the phone platform SDK bridge (PUserLogic): the account service's player reports, logged only.
public static class PUserLogic
{
    public static void OnLevelUp(int level)
    {
        UnityEngine.Debug.Log("PUserLogic, level up to " + level);
    }
}
