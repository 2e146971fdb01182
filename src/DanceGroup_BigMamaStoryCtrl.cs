/*
 * Shows a boss event story one line at a time. InitStory, or SetNewStory which does the same,
 * shows the first line at once, so a story needs at least one line. Each click shows the next
 * line, and after the last one the finish callback runs once.
 */
using PrideLor.Client.Data.DanceGroup;
using PrideLor.Client.Logic.Tips;
using UnityEngine;

/// <summary>
/// Plays a boss event story a line a click, then calls the finish callback.
/// </summary>
public class DanceGroup_BigMamaStoryCtrl : MonoBehaviour
{
    [SerializeField]
    private UILabel m_LabelContent;

    private BigMamaStoryData m_StoryData;
    private CallBKNoData m_OnFinish;
    private int m_nLineIndex;

    public void InitStory(BigMamaStoryData storyData, CallBKNoData onFinish)
    {
        m_StoryData = storyData;
        m_OnFinish = onFinish;
        m_nLineIndex = 0;
        ShowLine();
    }

    public void SetNewStory(BigMamaStoryData storyData, CallBKNoData onFinish)
    {
        InitStory(storyData, onFinish);
    }

    public void ClearStory()
    {
        m_StoryData = null;
        m_OnFinish = null;
        m_nLineIndex = 0;
        m_LabelContent.text = string.Empty;
    }

    private void ShowLine()
    {
        m_LabelContent.text = m_StoryData.m_ListContent[m_nLineIndex].m_strContent;
    }

    private void OnClickNext()
    {
        if (m_StoryData == null)
        {
            return;
        }

        m_nLineIndex++;
        if (m_nLineIndex < m_StoryData.m_ListContent.Count)
        {
            ShowLine();
        }
        else
        {
            // The state is cleared before the callback runs, so further clicks are ignored and a
            // callback that starts a new story is not wiped afterwards.
            CallBKNoData onFinish = m_OnFinish;
            m_StoryData = null;
            m_OnFinish = null;
            if (onFinish != null)
            {
                onFinish();
            }
        }
    }
}
