using UnityEngine;

/// <summary>
/// The chat bubble shown over a player; CommonUI holds its template.
/// </summary>
public class ChatBubble : MonoBehaviour
{
}
