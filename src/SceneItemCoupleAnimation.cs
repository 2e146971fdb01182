/// <summary>
/// The clips a couple plays on a scene item for one relation and one action state.
/// </summary>
[System.Serializable]
public class SceneItemCoupleAnimation
{
    public byte m_RelationType;
    public byte m_State;
    public string m_BoyAnimation;
    public string m_GirlAnimation;
}
