/// <summary>
/// One entry of a match's time line: at m_Time the match sends m_FuncName with this element.
/// </summary>
public class TimeLineElement
{
    public float m_Time;
    public string m_FuncName;
    private object[] m_Params;

    public TimeLineElement(float time, string funcName, params object[] param)
    {
        m_Time = time;
        m_FuncName = funcName;
        m_Params = param;
    }

    public object GetParamByIndex(int nIndex)
    {
        if (nIndex < 0 || nIndex >= m_Params.Length)
        {
            return null;
        }
        return m_Params[nIndex];
    }
}
