/*
 * Reads an osu stage from UTF-8 text into an ordered list of notes and a list of round tag times.
 * Parse checks every line and gives up on the first bad one. Each note belongs to the round opened
 * by the latest round tag. The last note of each round is marked as the key ball, either when a
 * note of a later round arrives or at the end of the text.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// An osu stage, one "time type x y" entry a line; the last round tag closes the stage, so RoundCount is the rounds plus one.
/// </summary>
public class COsuStageInfo
{
    private List<COsuOperator> m_OperatorList = new List<COsuOperator>();
    private List<float> m_RoundTimes = new List<float>();

    public List<COsuOperator> OperatorList
    {
        get { return m_OperatorList; }
    }

    public List<float> RoundTimes
    {
        get { return m_RoundTimes; }
    }

    public int RoundCount
    {
        get { return m_RoundTimes.Count; }
    }

    /// <summary>
    /// Gives null, with the reason logged, for a stage that is missing or malformed.
    /// </summary>
    public static COsuStageInfo Parse(byte[] stage)
    {
        if (stage == null || stage.Length == 0)
        {
            Debug.LogError("COsuStageInfo Parse, the stage is empty.");
            return null;
        }
        COsuStageInfo info = new COsuStageInfo();
        // Starts below any time, so the first line always passes the order check; equal times are
        // allowed, and only a time earlier than the line before is refused.
        float fLastTime = float.MinValue;
        // Carriage returns are removed so Windows and Unix line ends split alike.
        string[] lines = Encoding.UTF8.GetString(stage).Replace("\r", string.Empty).Split('\n');
        for (int i = 0; i < lines.Length; i++)
        {
            string line = lines[i].Trim();
            if (line.Length == 0)
            {
                continue;
            }
            string[] parts = line.Split(new char[] { ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries);
            float fTime, fX, fY;
            byte nType;
            // A line needs exactly four fields, and a round tag line must still carry x and y that
            // parse, though only its time is kept; type values above the round tag's are refused.
            if (parts.Length != 4
                || !float.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out fTime)
                || !byte.TryParse(parts[1], out nType) || nType > (byte)EOSU_OPERATOR_TYPE.EOSU_OPERATOR_TYPE_ROUNDTAG
                || !float.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out fX)
                || !float.TryParse(parts[3], NumberStyles.Float, CultureInfo.InvariantCulture, out fY))
            {
                Debug.LogError("COsuStageInfo Parse, bad line " + (i + 1) + ": " + line);
                return null;
            }
            if (fTime < fLastTime)
            {
                Debug.LogError("COsuStageInfo Parse, line " + (i + 1) + " is before the line above it.");
                return null;
            }
            fLastTime = fTime;

            EOSU_OPERATOR_TYPE eType = (EOSU_OPERATOR_TYPE)nType;
            if (eType == EOSU_OPERATOR_TYPE.EOSU_OPERATOR_TYPE_ROUNDTAG)
            {
                info.m_RoundTimes.Add(fTime);
                continue;
            }
            if (info.m_RoundTimes.Count == 0)
            {
                Debug.LogError("COsuStageInfo Parse, line " + (i + 1) + " is before the first round tag.");
                return null;
            }
            // Example: tags at 0, 3 and 5 with notes at 1, 2 and 4 give RoundTimes [0, 3, 5]; the
            // notes get rounds 0, 0 and 1, and the note at 2 becomes a key ball when the note at 4
            // starts round 1.
            int nRound = info.m_RoundTimes.Count - 1;
            Vector3 vPos = new Vector3(fX, fY, 0);
            COsuOperator op = eType == EOSU_OPERATOR_TYPE.EOSU_OPERATOR_TYPE_SLIDE ? new COsuOperatorSlide(nRound, fTime, vPos) : new COsuOperator(eType, nRound, fTime, vPos);
            List<COsuOperator> ops = info.m_OperatorList;
            if (ops.Count > 0 && ops[ops.Count - 1].Round != nRound)
            {
                ops[ops.Count - 1].IsKeyBall = true;
            }
            ops.Add(op);
        }
        // The stage must end with a round tag after its last note: in the example the last note's
        // round 1 differs from RoundCount - 1 = 2, so the stage is kept.
        if (info.m_OperatorList.Count == 0 || info.m_OperatorList[info.m_OperatorList.Count - 1].Round == info.RoundCount - 1)
        {
            Debug.LogError("COsuStageInfo Parse, the stage has no notes or its last round is not closed by a round tag.");
            return null;
        }
        info.m_OperatorList[info.m_OperatorList.Count - 1].IsKeyBall = true;
        return info;
    }
}
