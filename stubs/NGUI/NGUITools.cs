// Stand-in for NGUI's NGUITools: helpers over UI objects.
using UnityEngine;

public static class NGUITools
{
    /// <summary>
    /// The first T on the object or one of its parents; null when there is none.
    /// </summary>
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null)
        {
            return null;
        }
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            T comp = t.GetComponent<T>();
            if (comp != null)
            {
                return comp;
            }
        }
        return null;
    }
}
