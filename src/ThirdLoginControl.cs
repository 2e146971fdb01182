/*
 * Turns a login string handed back by a platform login callback into a GameMsg_C2S_Login, sends it
 * to the server, and reacts to the server's replies. Start registers network handlers for the
 * login result, the create-role request and the connect event, then calls GetThirdLoginUI, which
 * asks PCommonLogic for a login and passes OnMessageAsia as the callback. Each OnMessage parser
 * splits its string on a fixed delimiter, fills the message fields and passes the message to
 * _SendLoginMsg. _SendLoginMsg stamps the package and version fields, keeps the message in
 * m_LoginMsg, sends it and starts waiting; the parser then copies PID, PUID and account name into
 * the static ThirdData. A failed result or failed connect ends the wait with a broadcast, a
 * create-role request swaps the UI in a coroutine, and "Third_LoginGame" resends the kept message.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using PrideLor.Client.Common;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Data.Setting;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Loading;
using PrideLor.Client.Logic.Ress;
using PrideLor.Client.Logic.Third;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Login;
using UnityEngine;

public class ThirdLoginControl : NetMonoBehaviour
{
	/// <summary>
	/// Every parser hashes this constant with XQMD5.getMd5Hash and sends the digest as m_arPwd, so
	/// the password field is identical for every account; what tells accounts apart is the token,
	/// PUID and account name that each parser pulls out of its callback string.
	/// </summary>
	private const string ThirdLoginPassword = "ABC1234567890!@#";

	/// <summary>
	/// The last message passed to _SendLoginMsg. OnLoginGame resends it when "Third_LoginGame"
	/// fires, and calls GetThirdLoginUI instead while it is still null. Nothing in this class sets
	/// it back to null, so after the first login it always holds the most recent request.
	/// </summary>
	private GameMsg_C2S_Login m_LoginMsg;

	/// <summary>
	/// The three network processors are registered before GetThirdLoginUI runs, so the login
	/// result, create-role request or connect event that follows the request has a handler in
	/// place. The messenger listeners are added afterwards.
	/// </summary>
	private void Start()
	{
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_ACCOUNT_LoginResult, OnRoleLoginRes);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequireCreateRole, OnRequireRole);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_SYSTEM_Connect, OnConnected);
		GetThirdLoginUI();
		Messenger.AddListener("Third_LoginGame", OnLoginGame);
		Messenger.AddListener("Show_ThirdLogin", GetThirdLoginUI);
	}

	/// <summary>
	/// base.OnDestroy runs first, then the two messenger listeners added in Start are removed so
	/// that broadcasts after destruction do not reach this component.
	/// </summary>
	protected override void OnDestroy()
	{
		base.OnDestroy();
		Messenger.RemoveListener("Third_LoginGame", OnLoginGame);
		Messenger.RemoveListener("Show_ThirdLogin", GetThirdLoginUI);
	}

	/// <summary>
	/// Starts a new platform login request through GetThirdLoginUI. Unlike OnLoginGame, it does not
	/// resend m_LoginMsg.
	/// </summary>
	private void Reconnect()
	{
		GetThirdLoginUI();
	}

	/// <summary>
	/// Records a payment-platform string only for the two enum members it checks; any other value
	/// leaves the payment string unchanged. In all cases it sets the same three first-time flags
	/// that GetThirdLoginUI sets.
	/// </summary>
	private void GetTencentLogin(ThirdData.TencentPlatform platform)
	{
		if (platform == ThirdData.TencentPlatform.QQ)
		{
			PPaymentLogic.SetPlatformPaymentStringTencent("qqLogin");
		}
		else if (platform == ThirdData.TencentPlatform.WeChat)
		{
			PPaymentLogic.SetPlatformPaymentStringTencent("wxLogin");
		}
		MainLogic.FirstEnterWorld = true;
		MainLogic.FirstEnterMall = true;
		MainLogic.FirstOpenPersonalBoard = true;
	}

	/// <summary>
	/// Sends the login request with OnMessageAsia as the callback, so the string the callback
	/// receives is parsed by that method. The three MainLogic flags are set to true on every call,
	/// including the calls from Reconnect, the "Show_ThirdLogin" broadcast and OnLoginGame.
	/// </summary>
	private void GetThirdLoginUI()
	{
		PCommonLogic.SendLoginMessage(new PCallback<string>(OnMessageAsia));
		MainLogic.FirstEnterWorld = true;
		MainLogic.FirstEnterMall = true;
		MainLogic.FirstOpenPersonalBoard = true;
	}

	/// <summary>
	/// Expects four fields separated by a single ampersand ("\\&amp;" is the regex for a literal
	/// &amp;): PUID, token, account name and phone number. For "u1&amp;t9&amp;name&amp;138" the
	/// message carries PUID "u1", token "t9", account "name" and phone "138". If there are fewer
	/// than four fields, indexing throws IndexOutOfRangeException before anything is sent.
	/// </summary>
	private void OnMessageDownjoy(string strParam)
	{
		// The switch-player flag is cleared before the empty check, so even an empty callback
		// string resets it. Most parsers below follow the same order.
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "\\&");
		string puid = parts[0];
		string token = parts[1];
		string accountName = parts[2];
		string phoneNumber = parts[3];
		// This parser is the only one that also drops input whose token field is empty. For
		// example, "u1&&name&138" returns here without sending anything.
		if (string.IsNullOrEmpty(token))
		{
			return;
		}
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 2;
		loginMsg.m_nPUID = puid;
		loginMsg.m_strToken = token;
		loginMsg.m_strAccountName = accountName;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		loginMsg.m_phoneNumber = phoneNumber;
		_SendLoginMsg(loginMsg);
		// ThirdData is filled only after _SendLoginMsg returns. m_nPID 2 is stored as the string
		// "2".
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// Shared tail of every parser. The cast uses as, so a message that is not a GameMsg_C2S_Login
	/// leaves loginMsg null, and the next line throws NullReferenceException.
	/// </summary>
	private void _SendLoginMsg(GameMsgBase msg)
	{
		GameMsg_C2S_Login loginMsg = msg as GameMsg_C2S_Login;
		// Package type and charge version are stamped here. Parsers that skip these two
		// assignments (PID 58, 72 and 27) still send them, and for the other parsers the values
		// they set are written again.
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		// s_PUID is copied from the message. For parsers that never assign m_nPUID, it takes
		// whatever value GameMsg_C2S_Login starts with.
		ThirdPlatformFlag.s_PUID = loginMsg.m_nPUID;
		m_LoginMsg = loginMsg;
		NetworkMgr.SendMsg(loginMsg);
		// The wait for MSG_ACCOUNT_LoginResult starts right after the send. OnConnected stops it
		// if the connection fails.
		MsgWaitMgr.StartWaiting(GameMsgType.MSG_ACCOUNT_LoginResult);
		// Broadcast as soon as the request is sent and before the server's LoginResult arrives, so
		// listeners receive it even for a login that the server later rejects.
		Messenger.Broadcast("Third_LoginSuc");
	}

	/// <summary>
	/// Two fields split on "&amp;@&amp;": token, then phone number. PUID and account name are sent
	/// as string.Empty. For "tok&amp;@&amp;139" the token is "tok" and the phone is "139".
	/// </summary>
	private void OnMessageUCWeb(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&@&");
		string token = parts[0];
		string phoneNumber = parts[1];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 3;
		loginMsg.m_nPUID = string.Empty;
		loginMsg.m_strToken = token;
		loginMsg.m_strAccountName = string.Empty;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		loginMsg.m_phoneNumber = phoneNumber;
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// Four fields: token, PUID, account name, phone. The parsers sending PID 6, 10, 11 and 26 read
	/// exactly the same layout. A string with a trailing delimiter, such as
	/// "t&amp;@&amp;u&amp;@&amp;n&amp;@&amp;", yields an empty fourth part, so the phone number is
	/// sent empty.
	/// </summary>
	private void OnMessageWL91(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&@&");
		string token = parts[0];
		string puid = parts[1];
		string accountName = parts[2];
		string phoneNumber = parts[3];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 5;
		loginMsg.m_nPUID = puid;
		loginMsg.m_strToken = token;
		loginMsg.m_strAccountName = accountName;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		loginMsg.m_phoneNumber = phoneNumber;
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// Same token, PUID, account, phone layout as the PID 5 parser, sent as PID 6.
	/// </summary>
	private void OnMessageMIUI(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&@&");
		string token = parts[0];
		string puid = parts[1];
		string accountName = parts[2];
		string phoneNumber = parts[3];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 6;
		loginMsg.m_nPUID = puid;
		loginMsg.m_strToken = token;
		loginMsg.m_strAccountName = accountName;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		loginMsg.m_phoneNumber = phoneNumber;
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// The order here is PUID, token, phone, account name. The phone is third and the account is
	/// last, which differs from most four-field parsers.
	/// </summary>
	private void OnMessageTencent(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&@&");
		string puid = parts[0];
		string token = parts[1];
		string phoneNumber = parts[2];
		string accountName = parts[3];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 4;
		loginMsg.m_nPUID = puid;
		loginMsg.m_strToken = token;
		loginMsg.m_strAccountName = accountName;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		loginMsg.m_phoneNumber = phoneNumber;
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// Token then phone, with PUID and account name sent as string.Empty. It has the same shape as
	/// the PID 3 parser and differs only in the PID.
	/// </summary>
	private void OnMessageQh360(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&@&");
		string token = parts[0];
		string phoneNumber = parts[1];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 8;
		loginMsg.m_nPUID = string.Empty;
		loginMsg.m_strToken = token;
		loginMsg.m_strAccountName = string.Empty;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		loginMsg.m_phoneNumber = phoneNumber;
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// Three fields: PUID, token, phone. m_strAccountName is never assigned, so
	/// ThirdData.m_AccountName receives the message's default value rather than string.Empty.
	/// </summary>
	private void OnMessageBaiDu(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&@&");
		string puid = parts[0];
		string token = parts[1];
		string phoneNumber = parts[2];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 9;
		loginMsg.m_nPUID = puid;
		loginMsg.m_strToken = token;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		loginMsg.m_phoneNumber = phoneNumber;
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// Token, PUID, account name, phone, the same as the PID 5 parser, sent as PID 10.
	/// </summary>
	private void OnMessageKuWo(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&@&");
		string token = parts[0];
		string puid = parts[1];
		string accountName = parts[2];
		string phoneNumber = parts[3];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 10;
		loginMsg.m_nPUID = puid;
		loginMsg.m_strToken = token;
		loginMsg.m_strAccountName = accountName;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		loginMsg.m_phoneNumber = phoneNumber;
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// Token, PUID, account name, phone, the same as the PID 5 parser, sent as PID 11.
	/// </summary>
	private void OnMessage4399(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&@&");
		string token = parts[0];
		string puid = parts[1];
		string accountName = parts[2];
		string phoneNumber = parts[3];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 11;
		loginMsg.m_nPUID = puid;
		loginMsg.m_strToken = token;
		loginMsg.m_strAccountName = accountName;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		loginMsg.m_phoneNumber = phoneNumber;
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// Reads parts 0, 1, 3 and 4 and skips part 2, so at least five fields are required. For
	/// "t&amp;@&amp;u&amp;@&amp;x&amp;@&amp;p&amp;@&amp;n" the token is "t", PUID "u", phone "p"
	/// and account "n", and "x" is ignored.
	/// </summary>
	private void OnMessageKingsoft(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&@&");
		string token = parts[0];
		string puid = parts[1];
		string phoneNumber = parts[3];
		string accountName = parts[4];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 14;
		loginMsg.m_nPUID = puid;
		loginMsg.m_strToken = token;
		loginMsg.m_strAccountName = accountName;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		loginMsg.m_phoneNumber = phoneNumber;
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// Token from part 0 and phone from part 2, with part 1 skipped, so at least three fields are
	/// required. PUID and account name keep the message's defaults.
	/// </summary>
	private void OnMessageYouKu(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&@&");
		string token = parts[0];
		string phoneNumber = parts[2];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 53;
		loginMsg.m_strToken = token;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		loginMsg.m_phoneNumber = phoneNumber;
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// Token and phone only. PUID and account name keep the message's defaults instead of being set
	/// to string.Empty as in the PID 3 and 8 parsers.
	/// </summary>
	private void OnMessageKuPai(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&@&");
		string token = parts[0];
		string phoneNumber = parts[1];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 54;
		loginMsg.m_strToken = token;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		loginMsg.m_phoneNumber = phoneNumber;
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// Three fields split on "&amp;&amp;": account name, PUID, token. No phone number is assigned.
	/// For "name&amp;&amp;u1&amp;&amp;tok" the PUID is "u1".
	/// </summary>
	private void OnMessagePPHelp(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&&");
		string accountName = parts[0];
		string puid = parts[1];
		string token = parts[2];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 12;
		loginMsg.m_nPUID = puid;
		loginMsg.m_strToken = token;
		loginMsg.m_strAccountName = accountName;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// Two fields split on "&amp;&amp;": token, then PUID. Account name and phone are never
	/// assigned.
	/// </summary>
	private void OnMessageIIApple(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&&");
		string token = parts[0];
		string puid = parts[1];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 61;
		loginMsg.m_nPUID = puid;
		loginMsg.m_strToken = token;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// Token, account name, PUID, phone. The parsers for PID 20, 29, 30, 32, 36 and 39 use the same
	/// field positions, even though some of them read the parts in a different statement order.
	/// </summary>
	private void OnMessageTTDT(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&@&");
		string token = parts[0];
		string accountName = parts[1];
		string puid = parts[2];
		string phoneNumber = parts[3];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 13;
		loginMsg.m_nPUID = puid;
		loginMsg.m_strToken = token;
		loginMsg.m_strAccountName = accountName;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		loginMsg.m_phoneNumber = phoneNumber;
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// The only parser that leaves ThirdPlatformFlag.s_bSwitchPlayer untouched. It reads three
	/// fields (token, PUID, account name) and assigns no phone number.
	/// </summary>
	private void OnMessageEfunfun(string strParam)
	{
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&@&");
		string token = parts[0];
		string puid = parts[1];
		string accountName = parts[2];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 15;
		loginMsg.m_nPUID = puid;
		loginMsg.m_strToken = token;
		loginMsg.m_strAccountName = accountName;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// Two fields: PUID, then account name. The token is sent as string.Empty, so the server gets
	/// only the PUID and account name from this source.
	/// </summary>
	private void OnMessageGameCenter(string strParam)
	{
		// The raw callback string, including the PUID and account name, is written to the Unity
		// log before the empty check.
		Debug.Log("platform is " + strParam);
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&@&");
		string puid = parts[0];
		string accountName = parts[1];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 16;
		loginMsg.m_nPUID = puid;
		loginMsg.m_strToken = string.Empty;
		loginMsg.m_strAccountName = accountName;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// Five fields: token, account name, PUID, phone, user type. The user type is read from part 4
	/// before the phone is read from part 3, so a string with only four fields throws before
	/// sending.
	/// </summary>
	private void OnMessageDDL(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&@&");
		string token = parts[0];
		string accountName = parts[1];
		string puid = parts[2];
		string userType = parts[4];
		string phoneNumber = parts[3];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 18;
		loginMsg.m_nPUID = puid;
		loginMsg.m_strToken = token;
		loginMsg.m_strAccountName = accountName;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		loginMsg.m_phoneNumber = phoneNumber;
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
		// SetUserType runs after the login request has been sent. If the user is a tourist, the
		// guest info therefore follows the login message on the connection.
		ThirdData.SetUserType(userType);
		if (ThirdData.CurUserType == ThirdData.UserType.Tourist)
		{
			SendTouristInfo((byte)ThirdData.CurUserType);
		}
	}

	/// <summary>
	/// Four fields: token, account name, PUID, user type, with no phone number. As in the PID 18
	/// parser, a tourist user type sends SendTouristInfo after the login request.
	/// </summary>
	private void OnMessageIOS(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&@&");
		string token = parts[0];
		string accountName = parts[1];
		string puid = parts[2];
		string userType = parts[3];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 7;
		loginMsg.m_nPUID = puid;
		loginMsg.m_strToken = token;
		loginMsg.m_strAccountName = accountName;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
		ThirdData.SetUserType(userType);
		if (ThirdData.CurUserType == ThirdData.UserType.Tourist)
		{
			SendTouristInfo((byte)ThirdData.CurUserType);
		}
	}

	/// <summary>
	/// Account name, PUID, token, phone. The PID 28 and 40 parsers read the same positions.
	/// </summary>
	private void OnMessageOPPO(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&@&");
		string accountName = parts[0];
		string puid = parts[1];
		string token = parts[2];
		string phoneNumber = parts[3];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 19;
		loginMsg.m_nPUID = puid;
		loginMsg.m_strToken = token;
		loginMsg.m_strAccountName = accountName;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		loginMsg.m_phoneNumber = phoneNumber;
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// Three fields split on a double underscore: account name, PUID, token. The PID 22 parser uses
	/// the same format.
	/// </summary>
	private void OnMessageItools(string strParam)
	{
		Debug.Log("C#-OnMessageItools");
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "__");
		string accountName = parts[0];
		string puid = parts[1];
		string token = parts[2];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 45;
		loginMsg.m_nPUID = puid;
		loginMsg.m_strToken = token;
		loginMsg.m_strAccountName = accountName;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// Token, account name, PUID, phone, the same positions as the PID 13 parser.
	/// </summary>
	private void OnMessageWDJ(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&@&");
		string token = parts[0];
		string accountName = parts[1];
		string puid = parts[2];
		string phoneNumber = parts[3];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 20;
		loginMsg.m_nPUID = puid;
		loginMsg.m_strToken = token;
		loginMsg.m_strAccountName = accountName;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		loginMsg.m_phoneNumber = phoneNumber;
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// No split: the whole string becomes the token, so any delimiter characters inside it are sent
	/// as they are. PUID and account name are sent as string.Empty.
	/// </summary>
	private void OnMessageKuaiyong(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 21;
		loginMsg.m_nPUID = string.Empty;
		loginMsg.m_strToken = strParam;
		loginMsg.m_strAccountName = string.Empty;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// Whole string used as the token, with no split. Package type and charge version are not
	/// assigned here; _SendLoginMsg supplies them. The log line after sending contains only fixed
	/// text.
	/// </summary>
	private void OnMessageKY7659(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_nPID = 58;
		loginMsg.m_nPUID = string.Empty;
		loginMsg.m_strToken = strParam;
		loginMsg.m_strAccountName = string.Empty;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
		Debug.Log("strParam received");
	}

	/// <summary>
	/// Account name, PUID, token split on a double underscore, the same as the PID 45 parser.
	/// </summary>
	private void OnMessageTongBuTui(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "__");
		string accountName = parts[0];
		string puid = parts[1];
		string token = parts[2];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 22;
		loginMsg.m_nPUID = puid;
		loginMsg.m_strToken = token;
		loginMsg.m_strAccountName = accountName;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// PUID, account name, token, phone. The PID 25 and 47 parsers use the same positions.
	/// </summary>
	private void OnMessageAnZhi(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&@&");
		string puid = parts[0];
		string accountName = parts[1];
		string token = parts[2];
		string phoneNumber = parts[3];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 23;
		loginMsg.m_nPUID = puid;
		loginMsg.m_strToken = token;
		loginMsg.m_strAccountName = accountName;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		loginMsg.m_phoneNumber = phoneNumber;
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// Token and phone only, like the PID 54 parser. PUID and account name keep their defaults.
	/// </summary>
	private void OnMessageLenovo(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&@&");
		string token = parts[0];
		string phoneNumber = parts[1];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 24;
		loginMsg.m_strToken = token;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		loginMsg.m_phoneNumber = phoneNumber;
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// PUID, account name, token, phone, the same as the PID 23 parser.
	/// </summary>
	private void OnMessageAliBaBa(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&@&");
		string puid = parts[0];
		string accountName = parts[1];
		string token = parts[2];
		string phoneNumber = parts[3];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 25;
		loginMsg.m_nPUID = puid;
		loginMsg.m_strToken = token;
		loginMsg.m_strAccountName = accountName;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		loginMsg.m_phoneNumber = phoneNumber;
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// Token, PUID, account name, phone, the same as the PID 5 parser.
	/// </summary>
	private void OnMessageYingYongHui(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&@&");
		string token = parts[0];
		string puid = parts[1];
		string accountName = parts[2];
		string phoneNumber = parts[3];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 26;
		loginMsg.m_nPUID = puid;
		loginMsg.m_strToken = token;
		loginMsg.m_strAccountName = accountName;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		loginMsg.m_phoneNumber = phoneNumber;
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// Account name, PUID, token, phone, the same positions as the PID 19 parser.
	/// </summary>
	private void OnMessageVivo(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&@&");
		string accountName = parts[0];
		string puid = parts[1];
		string token = parts[2];
		string phoneNumber = parts[3];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 28;
		loginMsg.m_nPUID = puid;
		loginMsg.m_strToken = token;
		loginMsg.m_strAccountName = accountName;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		loginMsg.m_phoneNumber = phoneNumber;
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// Part 0 is the token, part 1 the account, part 2 the PUID and part 3 the phone, the same
	/// positions as the PID 13 parser.
	/// </summary>
	private void OnMessageXunLei(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&@&");
		string accountName = parts[1];
		string puid = parts[2];
		string token = parts[0];
		string phoneNumber = parts[3];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 29;
		loginMsg.m_nPUID = puid;
		loginMsg.m_strToken = token;
		loginMsg.m_strAccountName = accountName;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		loginMsg.m_phoneNumber = phoneNumber;
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// Same positions as the PID 13 parser; only the PID differs.
	/// </summary>
	private void OnMessageSy37(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&@&");
		string accountName = parts[1];
		string puid = parts[2];
		string token = parts[0];
		string phoneNumber = parts[3];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 30;
		loginMsg.m_nPUID = puid;
		loginMsg.m_strToken = token;
		loginMsg.m_strAccountName = accountName;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		loginMsg.m_phoneNumber = phoneNumber;
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// Same positions as the PID 13 parser, sent as PID 32.
	/// </summary>
	private void OnMessageHuaWei(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&@&");
		string accountName = parts[1];
		string puid = parts[2];
		string token = parts[0];
		string phoneNumber = parts[3];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 32;
		loginMsg.m_nPUID = puid;
		loginMsg.m_strToken = token;
		loginMsg.m_strAccountName = accountName;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		loginMsg.m_phoneNumber = phoneNumber;
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// Token, account name, PUID, phone, the same as the PID 13 parser.
	/// </summary>
	private void OnMessageMMY(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&@&");
		string token = parts[0];
		string accountName = parts[1];
		string puid = parts[2];
		string phoneNumber = parts[3];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 36;
		loginMsg.m_nPUID = puid;
		loginMsg.m_strToken = token;
		loginMsg.m_strAccountName = accountName;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		loginMsg.m_phoneNumber = phoneNumber;
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// The assignments are listed out of order, but the fields are still token (0), account (1),
	/// PUID (2) and phone (3), as in the PID 13 parser.
	/// </summary>
	private void OnMessageKuGou(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&@&");
		string token = parts[0];
		string puid = parts[2];
		string accountName = parts[1];
		string phoneNumber = parts[3];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 39;
		loginMsg.m_nPUID = puid;
		loginMsg.m_strToken = token;
		loginMsg.m_strAccountName = accountName;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		loginMsg.m_phoneNumber = phoneNumber;
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// Account (0), PUID (1), token (2), phone (3), the same as the PID 19 parser.
	/// </summary>
	private void OnMessageAmigo(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&@&");
		string token = parts[2];
		string puid = parts[1];
		string accountName = parts[0];
		string phoneNumber = parts[3];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 40;
		loginMsg.m_nPUID = puid;
		loginMsg.m_strToken = token;
		loginMsg.m_strAccountName = accountName;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		loginMsg.m_phoneNumber = phoneNumber;
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// Three fields: account name, token, phone. No PUID is assigned, so ThirdData.m_Puid and
	/// s_PUID receive the message's default.
	/// </summary>
	private void OnMessagePPW(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&@&");
		string token = parts[1];
		string accountName = parts[0];
		string phoneNumber = parts[2];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 41;
		loginMsg.m_strToken = token;
		loginMsg.m_strAccountName = accountName;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		loginMsg.m_phoneNumber = phoneNumber;
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// The whole string is the token, with PUID and account name sent as string.Empty. It has the
	/// same shape as the PID 21 parser.
	/// </summary>
	private void OnMessageAisi(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string token = strParam;
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 42;
		loginMsg.m_nPUID = string.Empty;
		loginMsg.m_strToken = token;
		loginMsg.m_strAccountName = string.Empty;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// Three fields: PUID, account name, phone. m_strToken is never assigned. The PID 49 parser has
	/// the same layout.
	/// </summary>
	private void OnMessageYYGame(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&@&");
		string puid = parts[0];
		string accountName = parts[1];
		string phoneNumber = parts[2];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 43;
		loginMsg.m_nPUID = puid;
		loginMsg.m_strAccountName = accountName;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		loginMsg.m_phoneNumber = phoneNumber;
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// PUID, account name, phone with no token, the same as the PID 43 parser.
	/// </summary>
	private void OnMessageYOUYOU(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&@&");
		string puid = parts[0];
		string accountName = parts[1];
		string phoneNumber = parts[2];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 49;
		loginMsg.m_nPUID = puid;
		loginMsg.m_strAccountName = accountName;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		loginMsg.m_phoneNumber = phoneNumber;
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// PUID, account name, token, phone, the same positions as the PID 23 parser, though the token
	/// is assigned after the account name.
	/// </summary>
	private void OnMessagePPS(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&@&");
		string puid = parts[0];
		string accountName = parts[1];
		string token = parts[2];
		string phoneNumber = parts[3];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 47;
		loginMsg.m_nPUID = puid;
		loginMsg.m_strAccountName = accountName;
		loginMsg.m_strToken = token;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		loginMsg.m_phoneNumber = phoneNumber;
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// Three fields: PUID, token, phone. The account name is left at its default.
	/// </summary>
	private void OnMessageDOUDOU(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&@&");
		string puid = parts[0];
		string token = parts[1];
		string phoneNumber = parts[2];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 48;
		loginMsg.m_nPUID = puid;
		loginMsg.m_strToken = token;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		loginMsg.m_phoneNumber = phoneNumber;
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// Two fields split on "&amp;&amp;": PUID, then token. For "u7&amp;&amp;tok" the PUID is "u7"
	/// and the token is "tok".
	/// </summary>
	private void OnMessageXY(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&&");
		string puid = parts[0];
		string token = parts[1];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 57;
		loginMsg.m_nPUID = puid;
		loginMsg.m_strToken = token;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// Token then phone. PUID and account name keep their defaults.
	/// </summary>
	private void OnMessageDIANXIN(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&@&");
		string token = parts[0];
		string phoneNumber = parts[1];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_PackageType = (byte)CommonValue.s_PackageType;
		loginMsg.m_nVID = (byte)CommonValue.ChargeVersion;
		loginMsg.m_nPID = 52;
		loginMsg.m_strToken = token;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		loginMsg.m_phoneNumber = phoneNumber;
		// Here ThirdData is filled before _SendLoginMsg instead of after it. Because the values
		// come from the message, the stored result is the same either way.
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
		_SendLoginMsg(loginMsg);
	}

	/// <summary>
	/// The direct cast assumes the processor registered in Start delivers only GameMsg_LoginResult.
	/// A zero nResult does nothing here. Any other value shows the tip text looked up from
	/// m_strError and broadcasts "Game_LoadResEnd" with true, the same broadcast OnConnected sends
	/// on a failed connect.
	/// </summary>
	private void OnRoleLoginRes(GameMsgBase msg)
	{
		GameMsg_LoginResult result = (GameMsg_LoginResult)msg;
		if (result.nResult != 0)
		{
			GameExitControl.ShowYesBox(SystemTips.GetTipsContent(result.m_strError), null);
			Messenger<bool>.Broadcast("Game_LoadResEnd", true);
		}
	}

	/// <summary>
	/// The callback that GetThirdLoginUI passes to PCommonLogic. Unlike the other parsers, it also
	/// clears s_bTWSwitchPlayer. It needs three fields (PUID, account name, token), and a phone
	/// number is optional.
	/// </summary>
	private void OnMessageAsia(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		ThirdPlatformFlag.s_bTWSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&@&");
		string puid = parts[0];
		string accountName = parts[1];
		string token = parts[2];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_nPID = 72;
		loginMsg.m_strToken = token;
		loginMsg.m_nPUID = puid;
		loginMsg.m_strAccountName = accountName;
		// A fourth field is optional. "u&@&name&@&tok" has length 3 and sends no phone, while
		// "u&@&name&@&tok&@&139" has length 4 and sends "139".
		if (parts.Length > 3)
		{
			string phoneNumber = parts[3];
			loginMsg.m_phoneNumber = phoneNumber;
		}
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		_SendLoginMsg(loginMsg);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
	}

	/// <summary>
	/// Four fields: PUID, token, account name, phone. Part 2 is used both as the account name and
	/// as s_strTWUserBindState. ThirdData is filled before the send, as in the PID 52 parser.
	/// </summary>
	private void OnMessageSGMY(string strParam)
	{
		ThirdPlatformFlag.s_bSwitchPlayer = false;
		if (string.IsNullOrEmpty(strParam))
		{
			return;
		}
		string[] parts = Regex.Split(strParam, "&@&");
		string puid = parts[0];
		string token = parts[1];
		string accountName = parts[2];
		ThirdPlatformFlag.s_strTWUserBindState = parts[2];
		ThirdPlatformFlag.s_bTWSwitchPlayer = false;
		string phoneNumber = parts[3];
		GameMsg_C2S_Login loginMsg = new GameMsg_C2S_Login();
		loginMsg.m_nPID = 27;
		loginMsg.m_nPUID = puid;
		loginMsg.m_strToken = token;
		loginMsg.m_strAccountName = accountName;
		loginMsg.m_phoneNumber = phoneNumber;
		loginMsg.m_arPwd = XQMD5.getMd5Hash(ThirdLoginPassword);
		ThirdData.m_Pid = loginMsg.m_nPID.ToString();
		ThirdData.m_Puid = loginMsg.m_nPUID;
		ThirdData.m_AccountName = loginMsg.m_strAccountName;
		_SendLoginMsg(loginMsg);
	}

	/// <summary>
	/// The create-role sequence runs on MainCoroutine.mainCoroutine rather than on this component.
	/// </summary>
	private void OnRequireRole(GameMsgBase msg)
	{
		MainCoroutine.mainCoroutine.StartCoroutine(OnShowCreateRoleUI());
	}

	/// <summary>
	/// Runs each step in order: show the switching screen, load client resources, destroy all UI,
	/// remove a "LoginUI" object, open the create-role UI, record the last server, and hide the
	/// switching screen. Each step finishes before the next starts.
	/// </summary>
	private IEnumerator OnShowCreateRoleUI()
	{
		IEnumerator itor = SwitchingControl.ShowSwitching(true, 100);
		// Each inner enumerator is advanced by hand, one MoveNext per frame. Whatever it yields is
		// discarded, so an inner yield of a wait object costs a single frame rather than the wait
		// it describes.
		while (itor.MoveNext())
		{
			yield return null;
		}
		itor = ClientResourcesMgr.LoadClientResource();
		while (itor.MoveNext())
		{
			yield return null;
		}
		itor = UIMgr.DestoryAllUIAsync();
		while (itor.MoveNext())
		{
			yield return null;
		}
		// Looks up a scene object by name and destroys it if one exists, in addition to the UI
		// torn down by DestoryAllUIAsync. A missing object is skipped.
		GameObject preObject = GameObject.Find("LoginUI");
		if (preObject != null)
		{
			Destroy(preObject);
		}
		itor = UIMgr.ShowUIAsync(UIFlag.ui_createrole, null);
		while (itor.MoveNext())
		{
			yield return null;
		}
		// The last server ID is copied only after the create-role UI has finished opening, and
		// just before the switching screen is hidden.
		PlayerSetting.LastServerID = ThirdData.m_LastServerId;
		SwitchingControl.HideSwitching();
	}

	/// <summary>
	/// Resends the stored message directly, not through _SendLoginMsg. Package type and version are
	/// therefore not re-stamped, m_LoginMsg is not replaced, and "Third_LoginSuc" is not broadcast
	/// again. Before any login has been sent, it starts a fresh login request instead.
	/// </summary>
	private void OnLoginGame()
	{
		if (m_LoginMsg != null)
		{
			ThirdPlatformFlag.s_PUID = m_LoginMsg.m_nPUID;
			NetworkMgr.SendMsg(m_LoginMsg);
			MsgWaitMgr.StartWaiting(GameMsgType.MSG_ACCOUNT_LoginResult);
		}
		else
		{
			GetThirdLoginUI();
		}
	}

	/// <summary>
	/// A successful connect does nothing here. On failure, it stops the login-result wait started
	/// by _SendLoginMsg and broadcasts "Game_LoadResEnd" with true.
	/// </summary>
	private void OnConnected(GameMsgBase msg)
	{
		GAMEMSG_SYSTEM_connect connectMsg = (GAMEMSG_SYSTEM_connect)msg;
		if (!connectMsg.m_bSucceed)
		{
			MsgWaitMgr.StopWaiting();
			Messenger<bool>.Broadcast("Game_LoadResEnd", true);
		}
	}

	/// <summary>
	/// Sends only the user-type byte, cast from ThirdData.CurUserType. It is called from the PID 18
	/// and PID 7 parsers when the user type is Tourist.
	/// </summary>
	private void SendTouristInfo(byte userType)
	{
		NetworkMgr.SendMsg(new GameMsg_C2S_GuestSignInfo { m_UserType = userType });
	}
}
