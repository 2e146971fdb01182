/*
 * Unity component whose Inspector-set fields are exposed through read-only getters. Its only logic
 * is the couple clip lookup. The boy and girl getters run the same linear search over
 * m_CoupleAnimations on relation type and state, and the one-argument overloads fix the state to
 * AmuseActionState.Normal.
 */
using PrideLor.Client.Common;
using UnityEngine;

/// <summary>
/// How players use a scene item: its controls, seat, clips and love effects.
/// </summary>
public class SceneItemBehaviour : MonoBehaviour
{
    /// <summary>
    /// Serialized for the Inspector; code reads it only through BehaviourID.
    /// </summary>
    [SerializeField]
    private byte m_BehaviourID;
    [SerializeField]
    private BehaviourUIType m_BehaviourUIType;
    [SerializeField]
    private Transform m_PlayerMoveTo;
    [SerializeField]
    private string m_BoyAnimation;
    [SerializeField]
    private string m_GirlAnimation;
    /// <summary>
    /// Searched in array order; the first entry matching both relation type and state wins, so a
    /// later duplicate is never returned.
    /// </summary>
    [SerializeField]
    private SceneItemCoupleAnimation[] m_CoupleAnimations;
    [SerializeField]
    private ParticleSystem m_ExpressLoveEffect;
    [SerializeField]
    private ParticleSystem m_ShowLoveEffect;

    public byte BehaviourID
    {
        get { return m_BehaviourID; }
    }

    public BehaviourUIType BehaviourUIType
    {
        get { return m_BehaviourUIType; }
    }

    public Transform GetPlayerMoveToTrans()
    {
        return m_PlayerMoveTo;
    }

    public string GetBoyAnimation()
    {
        return m_BoyAnimation;
    }

    public string GetGirlAnimation()
    {
        return m_GirlAnimation;
    }

    public string GetBoyCoupleAnimation(byte relationType)
    {
        // The enum is cast to byte to call the two-argument overload.
        return GetBoyCoupleAnimation(relationType, (byte)AmuseActionState.Normal);
    }

    public string GetGirlCoupleAnimation(byte relationType)
    {
        return GetGirlCoupleAnimation(relationType, (byte)AmuseActionState.Normal);
    }

    /// <summary>
    /// Null when the item has no couple clip for the relation and state.
    /// </summary>
    public string GetBoyCoupleAnimation(byte relationType, byte state)
    {
        // Boy and girl getters each search on their own. For relation 2 in Normal state over
        // entries (1, Normal) and (2, Normal), the second entry is found and its boy clip
        // returned.
        SceneItemCoupleAnimation couple = FindCoupleAnimation(relationType, state);
        return couple != null ? couple.m_BoyAnimation : null;
    }

    public string GetGirlCoupleAnimation(byte relationType, byte state)
    {
        SceneItemCoupleAnimation couple = FindCoupleAnimation(relationType, state);
        return couple != null ? couple.m_GirlAnimation : null;
    }

    public ParticleSystem GetExpressLoveEffect()
    {
        return m_ExpressLoveEffect;
    }

    public ParticleSystem GetShowLoveEffect()
    {
        return m_ShowLoveEffect;
    }

    private SceneItemCoupleAnimation FindCoupleAnimation(byte relationType, byte state)
    {
        // An unset array gives null, the same result as no match.
        if (m_CoupleAnimations != null)
        {
            foreach (SceneItemCoupleAnimation couple in m_CoupleAnimations)
            {
                if (couple.m_RelationType == relationType && couple.m_State == state)
                {
                    return couple;
                }
            }
        }
        return null;
    }
}
