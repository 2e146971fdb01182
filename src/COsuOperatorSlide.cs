using UnityEngine;

/// <summary>
/// A slide note: its object is built before the match and handed out once.
/// </summary>
public class COsuOperatorSlide : COsuOperator
{
    public GameObject gameObject;

    public COsuOperatorSlide(int nRound, float fBeatTime, Vector3 vPosition)
        : base(EOSU_OPERATOR_TYPE.EOSU_OPERATOR_TYPE_SLIDE, nRound, fBeatTime, vPosition)
    {
    }

    public void PrepareGameObject(GameObject go)
    {
        gameObject = go;
        go.SetActive(false);
    }
}
