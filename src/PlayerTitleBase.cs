/*
 * Contract for the title object shown over a player or NPC. It exposes the owning PlayerBase, its
 * GameObject and name area, and setters for the name, dance group, medals, VIP, wedding and effect
 * displays. Members that return IEnumerator do no work until the enumerator is advanced, so they
 * must be run as coroutines or stepped by the caller. UnloadEffectSync and UnloadPlayerTitleEffect
 * release effects afterwards.
 */
using System.Collections;
using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Data;
using UnityEngine;

public interface PlayerTitleBase
{
    /// <summary>
    /// Has both a getter and a setter, so the title can be bound to a different player after it is
    /// created.
    /// </summary>
    PlayerBase OwnPlayer { get; set; }

    GameObject GameObject { get; }

    GameObject RoleNameAreaObject { get; }

    void EnableTitle(bool isEnable);

    void SetPlayerName(string name, bool bMain);

    void SetNpcName(string name);

    void SetClothEffectTransformTitle(uint clothEffectTransformID);

    void RefreshPos_TransformTitle();

    void ResetTransformTitleScale(float scale);

    void SetDanceGroup(string danceGroup, byte posLev, byte badgeid, byte effectId);

    void StartCreateMedalIcon(Dictionary<byte, string> dicMedalIcon);

    void SetMedalIcon(object dicObj);

    void ChangeDanceGroupPos(byte position);

    void ChangeDanceGroupTuanhuiBadgeAndEffect(ushort nBadge, ushort nEffect);

    void RemoveDanceGroup();

    void SetWeddingPlayerType(byte type, string name);

    void EnableMedalIcons(bool isEnable);

    void SetVIPIcon(bool bValid, ushort nLevel);

    void AddExpEffect(int exp);

    IEnumerator LoadEffectPartAsyn(EffectBase effectBase, ushort nEffectId, bool bShowLoading);

    void UnloadEffectSync(EffectBase effectBase);

    void UnloadPlayerTitleEffect();

    IEnumerator LoadWeddingRingAsync(uint weddingRingID);

    void ShowSevenColor(uint suitID);

    void SetSevenColor(bool show);

}
