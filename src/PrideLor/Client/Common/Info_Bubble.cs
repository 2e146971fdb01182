using UnityEngine;

namespace PrideLor.Client.Common
{
    /// <summary>
    /// A tips bubble to show: where it hangs, which corner it points to, and its text.
    /// </summary>
    public class Info_Bubble
    {
        public Transform mParentNode;
        public Vector3 mBubbleLocal;
        public BubblePos mBubblePos;
        public string mStrTips;
    }
}
