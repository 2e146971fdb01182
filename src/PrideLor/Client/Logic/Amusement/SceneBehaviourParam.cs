namespace PrideLor.Client.Logic.Amusement
{
    /// <summary>
    /// What a scene behaviour is run with.
    /// </summary>
    public class SceneBehaviourParam
    {
        public delegate void OnFinished(object finishData);
    }
}
