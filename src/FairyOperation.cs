// Stand-in for the fairy land scene's level map: one object a level up to the last (Level1, Level2 ...), whose tap picks that level, as the scene's level icons do; the map's view and drag belong to the scene, which is not written.
using PrideLor.Client.Common;
using UnityEngine;

public class FairyOperation : MonoBehaviour
{
    private const string LevelName = "Level";

    private Callback<int> m_OnClickLevel;

    public void Init(int curLevel, int maxLevel, Callback<int> onClickLevel, Callback<bool> onShowReturn)
    {
        m_OnClickLevel = onClickLevel;
        for (int level = 1; level <= maxLevel; level++)
        {
            if (transform.Find(LevelName + level) == null)
            {
                GameObject item = new GameObject(LevelName + level);
                item.transform.parent = transform;
                UIButtonMessage button = item.AddComponent<UIButtonMessage>();
                button.target = gameObject;
                button.functionName = "OnClickLevel";
            }
        }
    }

    public void Refresh(int curLevel)
    {
    }

    public void ReturnCurLevel()
    {
    }

    private void OnClickLevel(GameObject item)
    {
        m_OnClickLevel(int.Parse(item.name.Substring(LevelName.Length)));
    }
}
