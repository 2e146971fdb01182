/*
 * Shows the running combo on a label and drives its show, hide and count animations through
 * PlayMaker events.
 */
using UnityEngine;

public class COsuCombo : MonoBehaviour {
    [SerializeField]
    private PlayMakerFSM m_FSM;
    [SerializeField]
    private UILabel m_Lable;

    // combo计数
    private int m_ComboCount;

    // 是否显示combo
    private bool m_bdisplayer;

    [SerializeField]
    private int m_DisplayerThreshold = 5;
    private string m_ConstText = "[00a7d8]C[5add45]O[ffe805]M[ffa243]B[ff575e]O [ff1cac]";

    public int ComboCount
    {
        get { return m_ComboCount; }
        set
        {
            m_ComboCount = value;
            this.SetComboNum(m_ComboCount);
        }
    }

    /// <summary>
    /// Below m_DisplayerThreshold (default 5) the display is hidden once if shown. At or above it,
    /// the first call sends effectin and later calls send count, e.g. 4 → 5 sends effectin, 6 sends
    /// count, and a reset to 0 sends effectout.
    /// </summary>
    void SetComboNum(int nCombo)
    {
        if (nCombo < m_DisplayerThreshold)
        {
            if (m_bdisplayer == true)
            {
                m_FSM.SendEvent("effectout");
                m_bdisplayer = false;
            }
        }
        else
        {
            if (m_bdisplayer == false)
            {
                m_FSM.SendEvent("effectin");
                m_bdisplayer = true;
            }
            else
            {
                m_FSM.SendEvent("count");
            }
            m_Lable.text = m_ConstText + nCombo;
            this.gameObject.SetActive(true);
        }
    }
}
