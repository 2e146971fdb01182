// Stand-in for the phone platform SDK bridge (PFeedbackLogic): the feedback service.
public static class PFeedbackLogic
{
    public static void SendFeedBackInfo()
    {
    }
}
