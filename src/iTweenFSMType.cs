/*
 * iTween event kinds numbered from 0, with all first and look last at 7.
 */
using UnityEngine;

/// <summary>
/// Itween事件类型
/// </summary>
public enum iTweenFSMType
{
    all,
    move,
    rotate,
    scale,
    shake,
    position,
    value,
    look
}
