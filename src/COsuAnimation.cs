/*
 * Drives the visual side of an osu-style rhythm match. Timeline handlers spawn note objects, send
 * finished notes into scoring, and play rating, combo, countdown and camera effects. Note objects
 * and rating effects come from pools filled in Awake and refilled on release. A note object's name
 * holds its type number, which ReleaseOperator uses to pick the pool it goes back to.
 * OnOperatorEnd records each beat in m_result, reports it to the match (cast by m_OsuMatchType),
 * updates the combo display, and on a key ball closes the round.
 */
using UnityEngine;
using System.Collections;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Room;
using PrideLor.Client.Common;
using System.Collections.Generic;

public class COsuAnimation : MonoBehaviour
{
    #region Inspector
    [SerializeField]
    private GameObject m_Click;
    [SerializeField]
    private GameObject m_ShortSlide;
    [SerializeField]
    private GameObject m_PressOn;
    [SerializeField]
    private GameObject m_Slide;
    [SerializeField]
    private COsuRankFx[] m_Ranks;
    [SerializeField]
    private Transform m_OpParent;
    [SerializeField]
    private COsuBeginCount m_RoundBeginCount;
    [SerializeField]
    private CShowTimeFx m_ShowTimeFx;
    [SerializeField]
    private Animation m_ReadyAni;
    [SerializeField]
    private Animation m_GoAni;
    [SerializeField]
    private COsuCombo m_Combo;
    [SerializeField]
    private UnityEngine.GameObject m_AllCombo;
    [SerializeField]
    private CMatchBase m_Match;
    [SerializeField]
    private OsuMatchType m_OsuMatchType;
    [SerializeField]
    private Vector3 m_PosFairyCombo = Vector3.one;

    /// <summary>
    /// One pool list per entry of m_Ranks; slot i holds effects for the BeatResultRank whose value
    /// is i + 1, so the inspector array must be ordered to match.
    /// </summary>
    List<COsuRankFx>[] m_oRanks;

    /// <summary>
    /// Pools of note objects indexed by the numeric EOSU_OPERATOR_TYPE value: three slots, which
    /// ReleaseOperator maps back as 0 click, 1 short slide and 2 press-on.
    /// </summary>
    List<GameObject>[] m_RegulationOps = new List<GameObject>[3];
    /// <summary>
    /// Per-seat all-combo effects for seats 0 to 3; a seat with no player stays null.
    /// </summary>
    PlayMakerFSM[] m_AllCombos = new PlayMakerFSM[4];
    COsuResult m_result = new COsuResult();
    public COsuResult OsuResult { get { return m_result; } }

    private bool m_bIsDancer;
    #endregion

    void Awake()
    {
        m_oRanks = new List<COsuRankFx>[m_Ranks.Length];
        for (int i = 0; i < m_Ranks.Length; i++)
        {
            m_oRanks[i] = new List<COsuRankFx>();
        }

        for(int i = 0; i < m_RegulationOps.Length; i++)
        {
            m_RegulationOps[i] = new List<GameObject>();
        }

        // Prewarms 20 copies of each rating effect; GetRanks still grows a pool on demand when it
        // runs dry.
        InitRankFxList(20, BeatResultRank.Miss);
        InitRankFxList(20, BeatResultRank.Bad);
        InitRankFxList(20, BeatResultRank.Cool);
        InitRankFxList(20, BeatResultRank.Good);
        InitRankFxList(20, BeatResultRank.Perfect);

        // Only click and short slide are prewarmed; the press-on list starts empty and fills
        // through GetRegulationOp and releases.
        InitRegulationOpList(20, EOSU_OPERATOR_TYPE.EOSU_OPERATOR_TYPE_CLICK);
        InitRegulationOpList(20, EOSU_OPERATOR_TYPE.EOSU_OPERATOR_TYPE_SHORTSLIDE);

        m_result.InitOsuResult();

        for (int i = 0; i < 4; i++)
        {
            // Each occupied seat gets its own all-combo effect parented to the player's fixed
            // pivot so it follows that player; its height depends on IsBoy (2.09484 or 1.98).
            PlayerBase playerBase = RoomData.GetRoomPlayerByPos(i);
            if (playerBase != null)
            {
                m_AllCombos[i] = ((GameObject)UnityEngine.GameObject.Instantiate(m_AllCombo)).GetComponent<PlayMakerFSM>();
                m_AllCombos[i].transform.parent = playerBase.RolePivot.PivotFixed;
                if (playerBase.RoleAttr.IsBoy)
                {
                    m_AllCombos[i].transform.localPosition = new Vector3(0, 2.09484f, 0);
                }
                else
                {
                    m_AllCombos[i].transform.localPosition = new Vector3(0, 1.98f, 0);
                }
            }
        }

        // In a fairy dance room the combo display is moved to the inspector position
        // m_PosFairyCombo.
        if (m_Combo != null && RoomData.IsFairyDance())
        {
            m_Combo.transform.localPosition = m_PosFairyCombo;
        }
    }

    void InitRankFxList(int nNum, BeatResultRank eResultRank)
    {
        // The pool slot is the enum value minus one, e.g. a value of 3 fills m_oRanks[2] with
        // copies of m_Ranks[2].
        int nArryIndex = (int)eResultRank - 1;
        for(int i = 0; i < nNum; i++)
        {
            GameObject go = (GameObject)GameObject.Instantiate(m_Ranks[nArryIndex].gameObject);
            go.transform.parent = m_OpParent;
            go.transform.localScale = Vector3.one;
            COsuRankFx rank = go.GetComponent<COsuRankFx>();
            // Each new copy is stopped and released at once, so it starts parked and inactive in
            // its pool.
            rank.Stop();

            this.ReleaseRanks(rank);
        }
    }

    void InitRegulationOpList(int nNum, EOSU_OPERATOR_TYPE eType)
    {
        GameObject go = null;
        int nIndex = (int)eType;
        List<GameObject> array = m_RegulationOps[nIndex];
        for (int i = 0; i < nNum; i++)
        {
            if(eType == EOSU_OPERATOR_TYPE.EOSU_OPERATOR_TYPE_CLICK)
            {
                go = (GameObject)GameObject.Instantiate(m_Click);
            }
            else if(eType == EOSU_OPERATOR_TYPE.EOSU_OPERATOR_TYPE_SHORTSLIDE)
            {
                go = (GameObject)GameObject.Instantiate(m_ShortSlide);
            }
            else
            {
                go = (GameObject)GameObject.Instantiate(m_PressOn);
            }

            // The name stores the type number, and ReleaseOperator parses it back to choose the
            // pool, so renaming these objects breaks the round trip.
            go.name = nIndex.ToString();
            go.transform.parent = m_OpParent;
            go.SetActive(false);
            array.Add(go);
        }
    }

    /// <summary>
    /// Takes the oldest pooled effect (index 0), or instantiates a new one when the list is empty.
    /// A rank whose value minus one falls outside m_Ranks gets null. Any effect found is activated
    /// before it is returned.
    /// </summary>
    COsuRankFx GetRanks(BeatResultRank eRank)
    {
        COsuRankFx cRank = null;
        GameObject go = null;
        int nRankArryIndex = (int)eRank - 1;
        if (nRankArryIndex >= 0 && nRankArryIndex < m_Ranks.Length)
        {
            List<COsuRankFx> listRanks = m_oRanks[nRankArryIndex];
            if(listRanks.Count > 0)
            {
                cRank = listRanks[0];
                listRanks.RemoveAt(0);
            }
            else
            {
                go = (GameObject)GameObject.Instantiate(m_Ranks[nRankArryIndex].gameObject);
                go.transform.parent = m_OpParent;
                go.transform.localScale = Vector3.one;
                cRank = go.GetComponent<COsuRankFx>();
            }
        }
        if (cRank != null)
        {
            cRank.gameObject.SetActive(true);
        }

        return cRank;
    }

    void ReleaseRanks(COsuRankFx oRankFx)
    {
        // The effect is moved to (1000, 1000, -100) and deactivated. The list is chosen by the
        // effect's own ResultRank, so each prefab's ResultRank must agree with its m_Ranks slot.
        if ((int)oRankFx.ResultRank - 1 < m_Ranks.Length)
        {
            oRankFx.transform.position = new Vector3(1000, 1000, -100);
            oRankFx.gameObject.SetActive(false);
            m_oRanks[(int)oRankFx.ResultRank - 1].Add(oRankFx);
        }
    }

    /// <summary>
    /// Same pattern as GetRanks, applied to note objects: reuse the first pooled object or
    /// instantiate one by type, naming new ones with the type number. A type value of 3 or more
    /// returns null.
    /// </summary>
    GameObject GetRegulationOp(EOSU_OPERATOR_TYPE eType)
    {
        GameObject go = null;
        int nArryIndex = (int)eType;
        if (nArryIndex < m_RegulationOps.Length)
        {
            List<GameObject> array = m_RegulationOps[nArryIndex];
            if (array.Count > 0)
            {
                go = array[0];
                array.RemoveAt(0);
            }
            else
            {
                if(eType == EOSU_OPERATOR_TYPE.EOSU_OPERATOR_TYPE_CLICK)
                {
                    go = (GameObject)GameObject.Instantiate(m_Click);
                }
                else if (eType == EOSU_OPERATOR_TYPE.EOSU_OPERATOR_TYPE_SHORTSLIDE)
                {
                    go = (GameObject)GameObject.Instantiate(m_ShortSlide);
                }
                else
                {
                    go = (GameObject)GameObject.Instantiate(m_PressOn);
                }

                go.name = nArryIndex.ToString();
                go.transform.parent = m_OpParent;
            }
        }

        if (go != null)
        {
            go.SetActive(true);
        }

        return go;
    }

    void ReleaseRegulationOp(EOSU_OPERATOR_TYPE eType, GameObject oResult)
    {
        int nArryIndex = (int)eType;
        if (nArryIndex < m_Ranks.Length)
        {
            m_RegulationOps[nArryIndex].Add(oResult);
        }
    }

    GameObject GetOperator(COsuOperator coo)
    {
        EOSU_OPERATOR_TYPE eType = coo.OpType;
        GameObject opGo = null;
        if (eType == EOSU_OPERATOR_TYPE.EOSU_OPERATOR_TYPE_CLICK
            || eType == EOSU_OPERATOR_TYPE.EOSU_OPERATOR_TYPE_SHORTSLIDE
            || eType == EOSU_OPERATOR_TYPE.EOSU_OPERATOR_TYPE_PRESSON)
        {
            opGo = GetRegulationOp(eType);
        }
        else if (eType == EOSU_OPERATOR_TYPE.EOSU_OPERATOR_TYPE_SLIDE)
        {
            // Slide notes don't use these pools: the object is taken from the operator and its
            // field is nulled. A second request for the same operator therefore returns null, and
            // OnOperator shows nothing.
            COsuOperatorSlide cSlide = coo as COsuOperatorSlide;
            if (cSlide != null)
            {
                opGo = cSlide.gameObject;
                cSlide.gameObject = null;
            }
        }

        return opGo;
    }

    public void ReleaseOperator(GameObject go)
    {
        int nOpTypeIndex = 0;
        // TryParse yields 0 when the name isn't a number, so such an object goes to the click
        // pool.
        int.TryParse(go.name, out nOpTypeIndex);

        Vector3 vPos = go.transform.position;
        // Every released note is moved to z = -0.5 before it is pooled or hidden.
        vPos.z = -0.5f;
        go.transform.position = vPos;

        if (nOpTypeIndex == 0)
        {
            ReleaseRegulationOp(EOSU_OPERATOR_TYPE.EOSU_OPERATOR_TYPE_CLICK, go);
        }
        else if (nOpTypeIndex == 1)
        {
            ReleaseRegulationOp(EOSU_OPERATOR_TYPE.EOSU_OPERATOR_TYPE_SHORTSLIDE, go);
        }
        else if(nOpTypeIndex == 2)
        {
            ReleaseRegulationOp(EOSU_OPERATOR_TYPE.EOSU_OPERATOR_TYPE_PRESSON, go);
        }
        else if(nOpTypeIndex == 3)
        {
            go.SetActive(false);
        }
    }

    public void OnOperatorEnd(GameObject go, COsuOperator coo, BeatResultRank eRank)
    {
        // AddRank runs first, so the LatestBeatMark and ComboCount passed to the match include
        // this beat.
        m_result.AddRank(eRank);
        // m_Match is cast according to m_OsuMatchType; if the two disagree, the cast throws
        // InvalidCastException.
        switch (m_OsuMatchType)
        {
            case OsuMatchType.NormalOsu:
                COsuMatch cMatch = (COsuMatch)m_Match;
                cMatch.HandleBeatMark(coo.Round, m_result.LatestBeatMark.Value, m_result.ComboCount.Value);
                break;
            case OsuMatchType.CatWalkOsu:
                CCatWalkMatch cCatWalkMatch = (CCatWalkMatch)m_Match;
                cCatWalkMatch.HandleBeatMark(coo.Round, m_result.LatestBeatMark.Value, m_result.ComboCount.Value);
                break;
            default:
                break;
        }
        // None leaves the on-screen combo unchanged; Miss and Bad reset it to 0 and any other rank
        // adds one, e.g. Good, Perfect, Miss gives 1, 2, 0.
        if (eRank != BeatResultRank.None)
        {
            if (eRank == BeatResultRank.Miss || eRank == BeatResultRank.Bad)
            {
                m_Combo.ComboCount = 0;
            }
            else
            {
                m_Combo.ComboCount += 1;
            }
        }

        // The effect takes the note's position at this moment, not where the note moves
        // afterwards.
        StartCoroutine(PlayRankFx(go.transform, eRank));

        // 如果是终结拍
        if(coo.IsKeyBall) OnOsuRoundEnd(coo.Round); 
    }

    /// <summary>
    /// Shows the effect at the note's position for its duration, then returns it to the pool; a
    /// null from GetRanks shows nothing.
    /// </summary>
    IEnumerator PlayRankFx(Transform t, BeatResultRank eRank)
    {
        COsuRankFx fx = GetRanks(eRank);
        if (fx == null) yield break;
        fx.PlayInPostion(t.position);
        yield return new WaitForSeconds(fx.Duration);
        fx.Stop();
        this.ReleaseRanks(fx);
    }

    void OnOperator(TimeLineElement tle)
    {
        // Parameter 0 must be a COsuOperator. The note object gets the operator and a reference
        // back to this component. The offset is how far the element's scheduled time lies ahead of
        // the match clock, e.g. 12.5 - 12.3 = 0.2 s; it is negative when the element arrives late.
        COsuOperator coo = (COsuOperator)tle.GetParamByIndex(0);
        if (coo != null)
        {
            GameObject go = this.GetOperator(coo);
            if (go != null)
            {
                COsuOpBaseMono monoCoo = go.GetComponent<COsuOpBaseMono>();
                monoCoo.Operator = coo;
                monoCoo.m_MatchAni = this;
                coo.InitGameObject(go, m_OsuMatchType);
                monoCoo.ReInitOsuOp(m_Match.HasGuide, tle.m_Time - m_Match.CurrentTime);
            }
        }
    }

    void OnStartCountDown(TimeLineElement tle)
    {
        MatchCountDown eCountDown = (MatchCountDown)tle.GetParamByIndex(0);
        // Ready shows and plays the ready animation; Go hides it, plays the go animation and
        // focuses the camera; other values do nothing.
        if (eCountDown == MatchCountDown.Ready)
        {
            if (m_ReadyAni != null)
            {
                m_ReadyAni.gameObject.SetActive(true);
                m_ReadyAni.Play();
            }
        }
        else if (eCountDown == MatchCountDown.Go)
        {
            if (m_ReadyAni != null)
            {
                m_ReadyAni.gameObject.SetActive(false);
            }
            if (m_GoAni != null)
            {
                m_GoAni.gameObject.SetActive(true);
                m_GoAni.Play();
            }

            FocusCamera();
        }
    }

    public void PlayAllCombo(int nPos)
    {
        if(nPos >= 0 && nPos < m_AllCombos.Length)
        {
            m_AllCombos[nPos].SendEvent("PlayAllCombo");
        }
    }

    void OnOsuRoundEnd(int roundIndex)
    {
        // Focus is released at every round end, whatever the match type.
        if (CSceneBehaviour.Current != null)
        {
            CSceneBehaviour.Current.CameraNoFocus();
        }

        // A round is all-combo when its combo count equals its note count and is not zero: 12 of
        // 12 counts, while 11 of 12 or 0 of 0 do not. AllComboCombo counts consecutive all-combo
        // rounds and drops to 0 on any other round.
        bool bIsAllCombo = m_result.LatestRoundComboCount.Value == m_result.LatestRoundOperatorCount.Value && m_result.LatestRoundComboCount.Value != 0;
        if (bIsAllCombo)
        {
            m_result.AllComboCombo.Value++;
        }
        else
        {
            m_result.AllComboCombo.Value = 0;
        }

        switch (m_OsuMatchType)
        {
            case OsuMatchType.NormalOsu:
                COsuMatch cMatch = (COsuMatch)m_Match;
                // The third argument is 1 for an all-combo round and 2 otherwise; only the normal
                // mode plays the all-combo effect, at the local player's seat.
                cMatch.HandleRoundMark(roundIndex, m_result.LatestRoundMark.Value, bIsAllCombo ? 1 : 2, m_result.LatestRoundRank);
                if (bIsAllCombo)
                {
                    this.PlayAllCombo(RoomData.Me.RolePos);
                }
                break;
            case OsuMatchType.CatWalkOsu:
                CCatWalkMatch cCatWalkMatch = (CCatWalkMatch)m_Match;
                cCatWalkMatch.HandleRoundMark(roundIndex, m_result.LatestRoundMark.Value, bIsAllCombo ? 1 : 2, m_result.LatestRoundRank);
                break;
            default:
                break;
        }

        // Called last so that the Latest* round values above are read before the next round
        // starts.
        m_result.StartNewRound();
    }

    void OnOsuRoundBegin(TimeLineElement tle)
    {
        FocusCamera();
    }

    void OnOsuRoundBeginCount(TimeLineElement tle)
    {
        // Parameter 1 is treated as a zero-based round and shifted to one-based for display.
        int nRound = (int)tle.GetParamByIndex(1);
        nRound += 1;
        if (m_RoundBeginCount != null)
        {
            int nTotalRound = -1;
            switch (m_OsuMatchType)
            {
                case OsuMatchType.NormalOsu:
                    COsuMatch cMatch = (COsuMatch)m_Match;
                    nTotalRound = cMatch.OsuStageInfo.RoundCount;
                    break;
                case OsuMatchType.CatWalkOsu:
                    CCatWalkMatch cCatWalkMatch = (CCatWalkMatch)m_Match;
                    nTotalRound = cCatWalkMatch.OsuStageInfo.RoundCount;
                    break;
                default:
                    Debug.LogError("CosuAnimation OnOsuRoundBeginCount, No MatchType : " + m_OsuMatchType);
                    break;
            }

            if(nTotalRound != -1)
            {
                // With 4 rounds and parameter 2, nRound becomes 3; since 3 + 1 equals 4, -1 is
                // passed and the label reads Final Round. Otherwise the one-based number is shown.
                if (nTotalRound == nRound + 1)
                {
                    m_RoundBeginCount.ReBeginRoundCount(-1, false);
                }
                else
                {
                    m_RoundBeginCount.ReBeginRoundCount(nRound, false);
                }
            }
            else
            {
                Debug.LogError("CosuAnimation OnOsuRoundBeginCount, No MatchType : " + nTotalRound);
            }
        }
    }

    void FocusCamera()
    {
        // Focus applies only in the normal mode, for a player marked as dancer by OnMatchPrepare;
        // until that call m_bIsDancer is false and nothing happens.
        if (m_OsuMatchType == OsuMatchType.NormalOsu
            && m_bIsDancer
            && CSceneBehaviour.Current != null)
        {
            PlayerBase me = CommonLogicData.MainPlayer;
            if (me != null)
            {
                CSceneBehaviour.Current.CameraInFocus(me.transform);
            }
            else
            {
                Debug.LogError("COsuAnimation FocusCamera,PlayerBase can not be null.");
            }
        }
        
    }

    void OnShowTimeBegin(TimeLineElement tle)
    {
        if (m_ShowTimeFx != null)
        {
            m_ShowTimeFx.Play();
        }
        if (CSceneBehaviour.Current != null)
        {
            // This SendMessage uses the default option, which requires a receiver on the scene
            // object, unlike the player broadcasts below.
            CSceneBehaviour.Current.SendMessage("OnBeginShowTime");
        }
    }

    void OnShowTimeEnd(TimeLineElement tle)
    {
        if (CSceneBehaviour.Current != null)
        {
            CSceneBehaviour.Current.SendMessage("OnEndShowTime");
        }
    }

    void OnStartDance(TimeLineElement tle)
    {
        // Each occupied seat 0 to 3 gets the message; DontRequireReceiver lets players without a
        // handler ignore it.
        for (int i = 0; i < 4; i++)
        {
            PlayerBase rolePlayer = RoomData.GetRoomPlayerByPos(i);
            if (rolePlayer != null)
            {
                rolePlayer.gameObject.SendMessage("OnStartDance", null, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    void OnPrepareDance(TimeLineElement tle)
    {
        for (int i = 0; i < 4; i++)
        {
            PlayerBase rolePlayer = RoomData.GetRoomPlayerByPos(i);
            if (rolePlayer != null)
            {
                rolePlayer.gameObject.SendMessage("OnPrepareDance", null, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    void OnPlayAnimation(TimeLineElement tle)
    {
        for (int i = 0; i < 4; i++)
        {
            PlayerBase rolePlayer = RoomData.GetRoomPlayerByPos(i);
            if (rolePlayer != null)
            {
                // The timeline element itself is forwarded, so each player reads the animation
                // parameters from it.
                rolePlayer.gameObject.SendMessage("OnPlayAnimation", tle, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    void OnBlendAnimation(TimeLineElement tle)
    {
        for (int i = 0; i < 4; i++)
        {
            PlayerBase rolePlayer = RoomData.GetRoomPlayerByPos(i);
            if (rolePlayer != null)
            {
                rolePlayer.gameObject.SendMessage("OnBlendAnimation", tle, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    void OnRemoveAnimation(TimeLineElement tle)
    {
        for (int i = 0; i < 4; i++)
        {
            PlayerBase rolePlayer = RoomData.GetRoomPlayerByPos(i);
            if (rolePlayer != null)
            {
                rolePlayer.gameObject.SendMessage("OnRemoveAnimation", tle, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    void OnMatchEnd(TimeLineElement tle)
    {
        if (CSceneBehaviour.Current != null)
        {
            CSceneBehaviour.Current.CameraNoFocus();
        }
    }

    void OnMatchPrepare(bool isDancer)
    {
        // Stored for FocusCamera; only dancers get slide objects created.
        this.m_bIsDancer = isDancer;
        if (isDancer)
        {
            List<COsuOperator> opList = null;
            switch (m_OsuMatchType)
            {
                case OsuMatchType.NormalOsu:
                    COsuMatch cMatch = (COsuMatch)m_Match;
                    opList = cMatch.OsuStageInfo.OperatorList;
                    break;
                case OsuMatchType.CatWalkOsu:
                    CCatWalkMatch cCatWalkMatch = (CCatWalkMatch)m_Match;
                    opList = cCatWalkMatch.OsuStageInfo.OperatorList;
                    break;
                default:
                    Debug.LogError("CosuAnimation OnMatchPrepare, No MatchType : " + m_OsuMatchType);
                    break;
            }

            if(opList != null)
            {
                // Creates one new slide object per slide operator, names it with the slide type
                // number for ReleaseOperator, then hands it to the operator.
                foreach (COsuOperator op in opList)
                {
                    if (op.OpType == EOSU_OPERATOR_TYPE.EOSU_OPERATOR_TYPE_SLIDE)
                    {
                        COsuOperatorSlide cSOp = op as COsuOperatorSlide;
                        if (cSOp != null)
                        {
                            GameObject go = (GameObject)GameObject.Instantiate(m_Slide);
                            go.transform.parent = m_OpParent;
                            go.name = ((int)EOSU_OPERATOR_TYPE.EOSU_OPERATOR_TYPE_SLIDE).ToString();
                            cSOp.PrepareGameObject(go);
                        }
                    }
                }
            }
            else
            {
                Debug.LogError("COsuAnimation OnMatchPrepare, gtOsuOperatorList can not be null.");
            }
        }
    }

    void OnDestroy()
    {
        // The per-seat effects are parented to player pivots rather than to this object, so they
        // must be destroyed here or they outlive it.
        for (int nIndex = 0; nIndex < 4; nIndex++)
        {
            if (m_AllCombos[nIndex] != null)
            {
                GameObject.Destroy(m_AllCombos[nIndex].gameObject);
            }
        }
    }
}
