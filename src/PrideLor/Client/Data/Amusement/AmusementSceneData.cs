namespace PrideLor.Client.Data.Amusement
{
    /// <summary>
    /// One amusement scene of the static data: a theme scene has a cloth effect transform.
    /// </summary>
    public class AmusementSceneData
    {
        public int m_SceneID;
        public bool m_IsCrossLine;
        public uint m_ClothEffectTransformID;
        public string m_SceneName = string.Empty;
        public string m_UnityName = string.Empty;
        public string m_IconName = string.Empty;
    }
}
