using UnityEngine;

/// <summary>
/// The seven colours over a player's title: a colour shows once its progress reaches 100.
/// </summary>
public class PlayerTitleSevenColor : MonoBehaviour
{
    [SerializeField]
    private GameObject[] m_Colors;

    public void Show(ushort[] process)
    {
        for (int i = 0; i < m_Colors.Length && i < process.Length; ++i)
        {
            m_Colors[i].SetActive(process[i] == 100);
        }
    }
}
