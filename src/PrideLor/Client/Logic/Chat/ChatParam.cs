using UnityEngine;

namespace PrideLor.Client.Logic.Chat
{
    /// <summary>
    /// Sizes of the horn icons in front of horn messages.
    /// </summary>
    public static class ChatParam
    {
        public static readonly Vector2 BigHornScale = new Vector2(40f, 32f);
        public static readonly Vector2 SmallHornScale = new Vector2(30f, 24f);
    }
}
