// Stand-in for the phone platform SDK bridge (PFeedbackLogic): the feedback service; sending does
// nothing here and no reply comes.
public static class PFeedbackLogic
{
    public static void SendFeedBackInfo()
    {
    }
}
