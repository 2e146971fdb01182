namespace PrideLor.Client.Logic.Guide
{
    /// <summary>
    /// How a function guide is shown: the tips alone, an arrow at a target, or a finger tapping or pressing an area.
    /// </summary>
    public enum FunctionGuideShowType
    {
        Dialog,
        DialogWithArrow,
        DialogWithFinger,
        DialogWithLongPress,
    }
}
