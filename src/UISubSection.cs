/*
 * Sub-screen ids numbered from 0, where Max (2) counts the real entries.
 */
using UnityEngine;
using PrideLor.Client.Network;
using PrideLor.Client;
using PrideLor.Client.Data;
using PrideLor.Client.Logic;
using PrideLor.Client.Common;

/// <summary>
/// 系统子界面ID
/// </summary>
public enum UISubSection
{
	UI_Texture,
	//音效子界面
	UI_Sound,

	Max,
}
