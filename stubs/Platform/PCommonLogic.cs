// Stand-in for the phone platform SDK bridge (PCommonLogic): there is no platform view here.
public static class PCommonLogic
{
    public static void ClearUnusedView()
    {
    }
}
