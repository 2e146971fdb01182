/*
 * Keeps a first-in, first-out queue of pending tips boxes. Each Show overload builds a TipsBoxInfo
 * and appends it through Show, which refreshes TipsBoxWnd. Answer takes the oldest box off the
 * queue, refreshes the window and then calls the chosen callback.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PrideLor.Client.Logic.Tips
{
    /// <summary>
    /// The tips boxes waiting to be answered, oldest first; TipsBoxWnd shows the oldest.
    /// </summary>
    public static class TipsBoxMgr
    {
        public class TipsBoxInfo
        {
            public string m_strYesText;
            public string m_strContent;
            public CallBKNoData m_YesCallback;
            public CallBKNoData m_NoCallback;
            /// <summary>
            /// False marks an OK box, which ShowOKTipsBox builds with only a yes callback.
            /// </summary>
            public bool m_bYesNo;
        }

        public static List<TipsBoxInfo> s_Boxes = new List<TipsBoxInfo>();

        public static void ShowOKTipsBox(string content)
        {
            ShowOKTipsBox(content, null);
        }

        public static void ShowOKTipsBox(string content, CallBKNoData okCallback)
        {
            Show(new TipsBoxInfo { m_strContent = content, m_YesCallback = okCallback });
        }

        public static void ShowYesNoTipsBox(string content, CallBKNoData yesCallback)
        {
            ShowYesNoTipsBox(content, string.Empty, yesCallback, null);
        }

        public static void ShowYesNoTipsBox(string content, CallBKNoData yesCallback, CallBKNoData noCallback)
        {
            ShowYesNoTipsBox(content, string.Empty, yesCallback, noCallback);
        }

        /// <summary>
        /// yesText names the yes button; empty keeps its usual name.
        /// </summary>
        public static void ShowYesNoTipsBox(string content, string yesText, CallBKNoData yesCallback, CallBKNoData noCallback)
        {
            Show(new TipsBoxInfo { m_strYesText = yesText, m_strContent = content, m_YesCallback = yesCallback, m_NoCallback = noCallback, m_bYesNo = true });
        }

        /// <summary>
        /// Answers the oldest box: its yes (or OK) or no callback is called.
        /// </summary>
        public static void Answer(bool yes)
        {
            // At least one box must be waiting; on an empty list this index throws
            // ArgumentOutOfRangeException.
            TipsBoxInfo box = s_Boxes[0];
            // The box leaves the queue before its callback runs, so any box the callback shows is
            // queued behind those still waiting.
            s_Boxes.RemoveAt(0);
            TipsBoxWnd.Refresh();
            // If the chosen callback is null, as when an OK box is answered no, the box is only
            // removed.
            CallBKNoData callback = yes ? box.m_YesCallback : box.m_NoCallback;
            if (callback != null)
            {
                callback();
            }
        }

        private static void Show(TipsBoxInfo box)
        {
            Debug.Log("TipsBox: " + box.m_strContent);
            s_Boxes.Add(box);
            TipsBoxWnd.Refresh();
        }
    }
}
