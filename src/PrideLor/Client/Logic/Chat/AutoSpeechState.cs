namespace PrideLor.Client.Logic.Chat
{
    /// <summary>
    /// Where the repeated horn speech is: off, sending at its interval, or resting after a round.
    /// </summary>
    public enum AutoSpeechState
    {
        None,
        Speeching,
        Pause,
    }
}
