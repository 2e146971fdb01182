// Stand-in for the iTween plug-in: a tween component that moves an object's scale or local position to a target over a time, eased, then calls its oncomplete method.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear,
        easeOutBack,
    }

    private Vector3 m_From;
    private Vector3 m_To;
    private float m_Time;
    private float m_Elapsed;
    private EaseType m_EaseType;
    private bool m_Move;
    private GameObject m_CompleteTarget;
    private string m_Complete;

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        iTween old = target.GetComponent<iTween>();
        if (old != null)
        {
            Destroy(old);
        }
        Vector3 from = target.transform.localScale;
        iTween tween = target.AddComponent<iTween>();
        tween.m_From = from;
        // Only the x, y and z keys are read here. Real iTween also accepts a scale vector, and
        // this ScaleTo ignores oncomplete arguments.
        tween.m_To = new Vector3(Arg(args, "x", from.x), Arg(args, "y", from.y), Arg(args, "z", from.z));
        tween.m_Time = Arg(args, "time", 1f);
        tween.m_EaseType = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.easeOutBack;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween old = target.GetComponent<iTween>();
        if (old != null)
        {
            Destroy(old);
        }
        iTween tween = target.AddComponent<iTween>();
        tween.m_Move = true;
        // This stub always tweens the local position. Real iTween moves in world space unless
        // islocal is true.
        tween.m_From = target.transform.localPosition;
        tween.m_To = (Vector3)args["position"];
        tween.m_Time = Arg(args, "time", 1f);
        tween.m_EaseType = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.easeOutBack;
        tween.m_CompleteTarget = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : target;
        tween.m_Complete = args["oncomplete"] as string;
    }

    private static float Arg(Hashtable args, string key, float fallback)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
    }

    private void Update()
    {
        m_Elapsed += Time.deltaTime;
        float t = m_Time > 0 ? Mathf.Clamp01(m_Elapsed / m_Time) : 1f;
        if (m_EaseType == EaseType.easeOutBack)
        {
            const float s = 1.70158f;
            float u = t - 1f;
            t = u * u * ((s + 1f) * u + s) + 1f;
        }
        if (m_Elapsed >= m_Time)
        {
            Set(m_To);
            Destroy(this);
            if (!string.IsNullOrEmpty(m_Complete))
            {
                m_CompleteTarget.SendMessage(m_Complete);
            }
            return;
        }
        Set(m_From + (m_To - m_From) * t);
    }

    private void Set(Vector3 value)
    {
        if (m_Move)
        {
            transform.localPosition = value;
        }
        else
        {
            transform.localScale = value;
        }
    }
}
