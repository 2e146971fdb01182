namespace PrideLor.Client.Logic.Guide
{
    /// <summary>
    /// The feature a function guide is shown for.
    /// </summary>
    public interface IFunctionHandler
    {
    }
}
