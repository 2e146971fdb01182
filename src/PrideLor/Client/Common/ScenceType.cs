namespace PrideLor.Client.Common
{
    /// <summary>
    /// The scene behaviours IUnityLogic.AddCompent can add.
    /// </summary>
    public enum ScenceType
    {
        CeremonyIn_Scene,
        CeremonyOut_Scene,
    }
}
