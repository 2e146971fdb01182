namespace PrideLor.Client.Logic.Guide
{
    /// <summary>
    /// How a function guide is shown: the tips alone, with an arrow at a target, or with a finger
    /// tapping or long-pressing an area of the screen.
    /// </summary>
    public enum FunctionGuideShowType
    {
        Dialog,
        DialogWithArrow,
        DialogWithFinger,
        DialogWithLongPress,
    }
}
