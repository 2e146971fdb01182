using UnityEngine;

/// <summary>
/// A number drawn in digit sprites: the last slot holds the units, slots before the first digit are hidden.
/// </summary>
public class UINumSprite : MonoBehaviour
{
    [SerializeField]
    private UISprite[] m_arrDigit = null;
    [SerializeField]
    private string m_strDigitPrefix = null;

    public void SetNumValue(int nValue)
    {
        string strNum = nValue.ToString();
        for (int i = 0; i < m_arrDigit.Length; ++i)
        {
            int nChar = strNum.Length - m_arrDigit.Length + i;
            if (nChar >= 0)
            {
                m_arrDigit[i].spriteName = m_strDigitPrefix + strNum[nChar];
                m_arrDigit[i].gameObject.SetActive(true);
            }
            else
            {
                m_arrDigit[i].gameObject.SetActive(false);
            }
        }
    }
}
