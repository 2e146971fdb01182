/*
 * Holds whether feedback is shown; SetShowData sets the flag from outside and ClearFeedbackCache
 * puts it back to false.
 */
namespace PrideLor.Client.Logic.GameSetting
{
    public static class GameSettingData
    {
        public static bool IsShowFeedback { get; private set; }

        public static void SetShowData(bool bShow)
        {
            IsShowFeedback = bShow;
        }

        public static void ClearFeedbackCache()
        {
            IsShowFeedback = false;
        }
    }
}
