namespace PrideLor.Client.Logic.Guide
{
    /// <summary>
    /// The step of the guide that leads a new player into the welfare activity.
    /// </summary>
    public enum ProcGuide : byte
    {
    }
}
