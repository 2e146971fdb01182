/*
 * Seats players on amusement scene items, plays their animations, and undoes both later.
 * DoBehaviour and StopBehaviour copy the player and item from a SceneBehaviourParam into two
 * shared fields and branch on the item's behaviour ID. DoState does the same for one state
 * animation that ends in a finish callback. PlayerMoveAndAnimation and
 * PlayerOneShotAnimationBehaviour save the player's world pose in the guest record and parent the
 * player to the item's move-to transform, and their stop counterparts read that pose back. For the
 * main player, every start helper calls MoveCamera and every stop helper calls FreeCamera. When a
 * partner shares the item, both players get paired animations picked by GetCoupleAnimation.
 */
using UnityEngine;
using System.Collections.Generic;

using PrideLor.Client;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Amusement;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Amusement;
using PrideLor.Client.Common;


public class SceneBehaviourHandler : MonoBehaviour
{
	/// <summary>
	/// Player and item of the call in progress. Most helpers dereference both without a null check,
	/// so DoBehaviour, StopBehaviour or DoState must set them before any helper runs, and Clear
	/// drops them.
	/// </summary>
	PlayerBase m_Player = null;
	ISceneItem m_SceneItem = null;

	/// <summary>
	/// Camera world rotation that MoveCamera captures before reparenting the camera. FreeCamera
	/// applies it back once the camera is unparented, then resets it.
	/// </summary>
	Quaternion m_OrgCamera = new Quaternion(0.0f, 0.0f, 0.0f, 0.0f);

	void DoBehaviour(SceneBehaviourParam param)
	{
		// Each call starts from a clean slate, so the param alone decides the player and item.
		Clear();

		m_Player = param.m_Player;
		m_SceneItem = param.m_SceneItem;

		// The switch runs on this byte value, and an ID that matches no case does nothing.
		byte behaviourID = (byte)m_SceneItem.SceneBehaviour.BehaviourID;
		switch (behaviourID)
		{
		case BehaviourID.PlayerUseDevice:
			{
				// Only when the acting player is the local user is the UI told to get ready, with
				// the item's UI type. DontRequireReceiver keeps the call quiet if nothing on this
				// object handles it.
				if (m_Player.RoleAttr.RoleID == AmusementData.m_MeInfo.m_RoleId)
				{
					gameObject.SendMessage("PrepareUseAmusementItem", m_SceneItem.SceneBehaviour.BehaviourUIType, SendMessageOptions.DontRequireReceiver);
				}

				// Under PlayerUseDevice, the undersea boat hides the player and carries it along
				// instead of seating it with an animation. Every other device gets the seated
				// couple or solo animation.
				if (m_SceneItem.DeviceID == (int)AmusementDevice.UnderseaBoat)
				{
					PlayerFollowDevice();
				}
				else
				{
					PlayerMoveAndAnimation(param.m_PartnerType);
				}
				break;
			}

		case BehaviourID.PlayerPerformanceOnce:
			{
				if (m_Player.RoleAttr.RoleID == AmusementData.m_MeInfo.m_RoleId)
				{
					gameObject.SendMessage("PrepareUseAmusementItem", m_SceneItem.SceneBehaviour.BehaviourUIType, SendMessageOptions.DontRequireReceiver);
				}

				// One-shot performances take their duration from the param and pair with no
				// partner.
				PlayerOneShotAnimationBehaviour(param.m_Duration);
				break;
			}

		case BehaviourID.PlayerExpressLoveOnDevice:
			{
				if (m_Player.RoleAttr.RoleID == AmusementData.m_MeInfo.m_RoleId)
				{
					gameObject.SendMessage("PrepareUseAmusementItem", m_SceneItem.SceneBehaviour.BehaviourUIType, SendMessageOptions.DontRequireReceiver);
				}

				PlayerMoveAndAnimation(param.m_PartnerType);
				break;
			}

		case BehaviourID.PlayerFollowMovableItem:
			{
				if (m_Player.RoleAttr.RoleID == AmusementData.m_MeInfo.m_RoleId)
				{
					gameObject.SendMessage("PrepareUseAmusementItem", m_SceneItem.SceneBehaviour.BehaviourUIType, SendMessageOptions.DontRequireReceiver);
				}

				PlayerMoveAndAnimation(param.m_PartnerType);
				break;
			}
		}
	}

	void StopBehaviour(SceneBehaviourParam param)
	{
		Clear();

		m_Player = param.m_Player;
		m_SceneItem = param.m_SceneItem;

		byte behaviourID = (byte)m_SceneItem.SceneBehaviour.BehaviourID;
		switch (behaviourID)
		{
		// The undo branches mirror DoBehaviour case by case, so an item must be stopped under the
		// same behaviour ID it was started with.
		case BehaviourID.PlayerUseDevice:
			{
				if (m_SceneItem.DeviceID == (int)AmusementDevice.UnderseaBoat)
				{
					DisPlayerFollowDevice();
				}
				else
				{
					DisPlayerMoveAndAnimation();
				}

				// The finish notice goes out only after the player and camera are restored, and
				// again only for the local user.
				if (m_Player.RoleAttr.RoleID == AmusementData.m_MeInfo.m_RoleId)
				{
					gameObject.SendMessage("FinishUseAmusementItem", SendMessageOptions.DontRequireReceiver);
				}
				break;
			}
		case BehaviourID.PlayerPerformanceOnce:
			{
				DisPlayerOneShotAnimationBehaviour();

				if (m_Player.RoleAttr.RoleID == AmusementData.m_MeInfo.m_RoleId)
				{
					gameObject.SendMessage("FinishUseAmusementItem", SendMessageOptions.DontRequireReceiver);
				}
				break;
			}
		case BehaviourID.PlayerExpressLoveOnDevice:
			{
				DisPlayerMoveAndAnimation();

				if (m_Player.RoleAttr.RoleID == AmusementData.m_MeInfo.m_RoleId)
				{
					gameObject.SendMessage("FinishUseAmusementItem", SendMessageOptions.DontRequireReceiver);
				}
				break;
			}
		case BehaviourID.PlayerFollowMovableItem:
			{
				DisPlayerMoveAndAnimation();

				if (m_Player.RoleAttr.RoleID == AmusementData.m_MeInfo.m_RoleId)
				{
					gameObject.SendMessage("FinishUseAmusementItem", SendMessageOptions.DontRequireReceiver);
				}
				break;
			}
		}
	}

	void OnDestroy()
	{
		// Dropping the references when the component is destroyed keeps it from holding scene
		// objects.
		Clear();
	}

	void Clear()
	{
		m_Player = null;
		m_SceneItem = null;
	}

	void MoveCamera()
	{
		// Without a current scene or camera control the camera stays where it is, and m_OrgCamera
		// is not captured.
		if (CSceneBehaviour.Current != null && CSceneBehaviour.Current.CameraControl != null)
		{
			m_OrgCamera = CSceneBehaviour.Current.CameraControl.Trans.rotation;

			// The camera is parented to the same move-to transform the player sits on, then turned
			// by the item's CameraRotate Euler angles relative to it.
			Transform playerMoveTo = m_SceneItem.SceneBehaviour.GetPlayerMoveToTrans();
			
			Command_SetParent changeCameraParent = new Command_SetParent(CSceneBehaviour.Current.CameraControl.Trans, playerMoveTo);
			changeCameraParent.Execute();

			Command_SetLocalRotation changeCameraRotation = new Command_SetLocalRotation(CSceneBehaviour.Current.CameraControl.Trans, Quaternion.Euler(m_SceneItem.CameraRotate));
			changeCameraRotation.Execute();

			// The speed boat detaches the camera again right after it is placed. The undersea boat
			// keeps the camera parented and clears the spring control's PlayerTran, which
			// FreeCamera sets back to the main player's transform.
			if (m_SceneItem.DeviceID == (int)AmusementDevice.SpeedBoat)
			{
				Command_SetParent cameraToSelf = new Command_SetParent(CSceneBehaviour.Current.CameraControl.Trans, null);
				cameraToSelf.Execute();
			}
			else if (m_SceneItem.DeviceID == (int)AmusementDevice.UnderseaBoat)
			{
				CSceneCamera sceneCamera = CSceneBehaviour.Current.CameraControl as CSceneCamera;
				if (sceneCamera != null)
				{
					sceneCamera.SpringControl.PlayerTran = null;
				}
			}
		}
	}

	void FreeCamera()
	{
		if (CSceneBehaviour.Current != null && CSceneBehaviour.Current.CameraControl != null)
		{
			// Unparenting first turns the local rotation below into a world rotation, so the saved
			// m_OrgCamera is applied in the same space it was captured in.
			Command_SetParent cameraToSelf = new Command_SetParent(CSceneBehaviour.Current.CameraControl.Trans, null);
			cameraToSelf.Execute();

			Command_SetLocalRotation changeCameraRotation = new Command_SetLocalRotation(CSceneBehaviour.Current.CameraControl.Trans, m_OrgCamera);
			changeCameraRotation.Execute();

			// Only the undersea boat cleared the spring target in MoveCamera, so only it gets the
			// target back here.
			if (m_SceneItem.DeviceID == (int)AmusementDevice.UnderseaBoat)
			{
				CSceneCamera sceneCamera = CSceneBehaviour.Current.CameraControl as CSceneCamera;
				if (sceneCamera != null)
				{
					sceneCamera.SpringControl.PlayerTran = CommonLogicData.MainPlayer.transform;
				}
			}
			
			m_OrgCamera = new Quaternion(0.0f, 0.0f, 0.0f, 0.0f);
		}
	}

	void PlayerMoveAndAnimation(byte relationType)
	{
		// The player's world position and y-angle go into the guest record before seating, for
		// DisPlayerMoveAndAnimation to restore. A player without a record is still seated but
		// keeps no saved pose.
		AmusementPlayer amusementPlayer = AmusementData.GetAmusementGuestById(m_Player.RoleAttr.RoleID);
		if (amusementPlayer != null)
		{
			amusementPlayer.m_fPosX = m_Player.transform.position.x;
			amusementPlayer.m_fPosY = m_Player.transform.position.y;
			amusementPlayer.m_fPosZ = m_Player.transform.position.z;
			amusementPlayer.m_fOrient = m_Player.transform.rotation.eulerAngles.y;
		}

		string boyAni = m_SceneItem.SceneBehaviour.GetBoyAnimation();
		string girlAni = m_SceneItem.SceneBehaviour.GetGirlAnimation();

		// Couple animation names depend on relationType. An empty result falls back to the solo
		// boy or girl animation.
		string boyCoupleAni = m_SceneItem.SceneBehaviour.GetBoyCoupleAnimation(relationType);
		string girlCoupleAni = m_SceneItem.SceneBehaviour.GetGirlCoupleAnimation(relationType);

		if (string.IsNullOrEmpty(boyCoupleAni))
		{
			boyCoupleAni = boyAni;
		}
 
		if (string.IsNullOrEmpty(girlCoupleAni))
		{
			girlCoupleAni = girlAni;
		}

		// Only the first other player on the same item is paired. With no one else there, or if
		// that ID has no player object, this player loops the solo animation for its sex.
		List<uint> idList = AmusementData.GetOtherPlayerOnItem(m_SceneItem.ItemIndex, m_Player.RoleAttr.RoleID);
		if (idList.Count > 0)
		{
			PlayerBase boy = AmusementData.GetAmusementPlayerById(idList[0]);
			if (boy != null)
			{
				// The partner always gets the opposite inviter flag, so the pair takes
				// complementary roles in GetCoupleAnimation. With no guest record, this player
				// counts as the invitee.
				bool isInviter = false;
				if (amusementPlayer != null)
				{
					isInviter = amusementPlayer.m_IsInviter;
				}

				bool sameSex = m_Player.RoleAttr.IsBoy == boy.RoleAttr.IsBoy ? true : false;
				string aniName = GetCoupleAnimation(sameSex, m_Player.RoleAttr.IsBoy, isInviter, boyCoupleAni, girlCoupleAni);
				Command_PlayerAnimation playerPlayAnimationCommand = new Command_PlayerAnimation(m_Player, aniName, 0.0f, WrapMode.Loop);
				playerPlayAnimationCommand.Execute();

				string otherAniName = GetCoupleAnimation(sameSex, boy.RoleAttr.IsBoy, !isInviter, boyCoupleAni, girlCoupleAni);
				Command_PlayerAnimation couplePlayerPlayAnimationCommand = new Command_PlayerAnimation(boy, otherAniName, 0.0f, WrapMode.Loop);
				couplePlayerPlayAnimationCommand.Execute();

				// Only the express-love behaviour adds a particle effect, chosen by relationType.
				if (m_SceneItem.SceneBehaviour.BehaviourID == BehaviourID.PlayerExpressLoveOnDevice)
				{
					PlayExpressLoveEffect(relationType);
				}
			}
			else
			{
				string aniName = m_Player.RoleAttr.IsBoy ? boyAni : girlAni;

				Command_PlayerAnimation playerPlayAnimationCommand = new Command_PlayerAnimation(m_Player, aniName, 0.0f, WrapMode.Loop);
				playerPlayAnimationCommand.Execute();
			}
		}
		else
		{
			string aniName = m_Player.RoleAttr.IsBoy ? boyAni : girlAni;

			Command_PlayerAnimation playerPlayAnimationCommand = new Command_PlayerAnimation(m_Player, aniName, 0.0f, WrapMode.Loop);
			playerPlayAnimationCommand.Execute();
		}

		// Parenting comes first, then the local position is zeroed and the local rotation set to
		// Euler(0,1,0), so both are relative to the seat transform.
		Transform playerMoveTo = m_SceneItem.SceneBehaviour.GetPlayerMoveToTrans();
		
		Command_SetParent playerToDevice = new Command_SetParent(m_Player.transform, playerMoveTo);
		playerToDevice.Execute();

		Command_SetLocalPosition resetPlayerPosition = new Command_SetLocalPosition(m_Player.transform, Vector3.zero);
		resetPlayerPosition.Execute();

		Command_SetLocalRotation resetPlayerRotation = new Command_SetLocalRotation(m_Player.transform, Quaternion.Euler(Vector3.up));
		resetPlayerRotation.Execute();

		// Only the main player's camera is moved onto the seat.
		if (CommonLogicData.IsMainPlayer(m_Player.RoleAttr.RoleID))
		{
			MoveCamera();
		}
	}

	void DisPlayerMoveAndAnimation()
	{
		// Every restore step needs the guest record saved at seating time; with no record they are
		// all skipped.
		AmusementPlayer amusementPlayer = AmusementData.GetAmusementGuestById(m_Player.RoleAttr.RoleID);
		if (amusementPlayer != null)
		{
			Command_StopPlayerAnimation changePlayerAnimationCommand = new Command_StopPlayerAnimation(m_Player);
			changePlayerAnimationCommand.Execute();

			// Unparenting before setting local position and rotation makes them world values,
			// which matches the world position and y-angle that were saved.
			Command_SetParent playerToSelf = new Command_SetParent(m_Player.transform, null);
			playerToSelf.Execute();

			Command_SetLocalPosition changePlayerPosition = new Command_SetLocalPosition(m_Player.transform, new Vector3(amusementPlayer.m_fPosX, amusementPlayer.m_fPosY, amusementPlayer.m_fPosZ));
			changePlayerPosition.Execute();

			Command_SetLocalRotation changePlayerRotation = new Command_SetLocalRotation(m_Player.transform, Quaternion.Euler(Vector3.up * amusementPlayer.m_fOrient));
			changePlayerRotation.Execute();
		}

		// A partner still on the item goes back to the looping solo animation for its sex, since
		// the couple pose ends with this player.
		List<uint> idList = AmusementData.GetOtherPlayerOnItem(m_SceneItem.ItemIndex, m_Player.RoleAttr.RoleID);
		if (idList.Count > 0)
		{
			PlayerBase boy = AmusementData.GetAmusementPlayerById(idList[0]);
 
			if (boy != null)
			{
				string boyAni = m_SceneItem.SceneBehaviour.GetBoyAnimation();
				string girlAni = m_SceneItem.SceneBehaviour.GetGirlAnimation();
				
				string aniName = boy.RoleAttr.IsBoy ? boyAni : girlAni;
				
				Command_PlayerAnimation playerPlayAnimationCommand = new Command_PlayerAnimation(boy, aniName, 0.0f, WrapMode.Loop);
				playerPlayAnimationCommand.Execute();
			}
		}

		if (CommonLogicData.IsMainPlayer(m_Player.RoleAttr.RoleID))
		{
			FreeCamera();
		}
	}

	void PlayerOneShotAnimationBehaviour(float duration)
	{
		// Saves the pose the same way as PlayerMoveAndAnimation;
		// DisPlayerOneShotAnimationBehaviour reads it back.
		AmusementPlayer amusementPlayer = AmusementData.GetAmusementGuestById(m_Player.RoleAttr.RoleID);
		if (amusementPlayer != null)
		{
			amusementPlayer.m_fPosX = m_Player.transform.position.x;
			amusementPlayer.m_fPosY = m_Player.transform.position.y;
			amusementPlayer.m_fPosZ = m_Player.transform.position.z;
			amusementPlayer.m_fOrient = m_Player.transform.rotation.eulerAngles.y;
		}

		string boyAni = m_SceneItem.SceneBehaviour.GetBoyAnimation();
		string girlAni = m_SceneItem.SceneBehaviour.GetGirlAnimation();

		string aniName = m_Player.RoleAttr.IsBoy ? boyAni : girlAni;

		// The param's duration is passed to the command and the clip plays once. The player stays
		// on the move-to transform until StopBehaviour undoes it.
		Command_PlayerAnimation playerPlayAnimationCommand = new Command_PlayerAnimation(m_Player, aniName, duration, WrapMode.Once);
		playerPlayAnimationCommand.Execute();

		Transform playerMoveTo = m_SceneItem.SceneBehaviour.GetPlayerMoveToTrans();
		
		Command_SetParent playerToDevice = new Command_SetParent(m_Player.transform, playerMoveTo);
		playerToDevice.Execute();

		Command_SetLocalPosition resetPlayerPosition = new Command_SetLocalPosition(m_Player.transform, Vector3.zero);
		resetPlayerPosition.Execute();

		Command_SetLocalRotation resetPlayerRotation = new Command_SetLocalRotation(m_Player.transform, Quaternion.Euler(Vector3.up));
		resetPlayerRotation.Execute();

		if (CommonLogicData.IsMainPlayer(m_Player.RoleAttr.RoleID))
		{
			MoveCamera();
		}
	}

	void DisPlayerOneShotAnimationBehaviour()
	{
		AmusementPlayer amusementPlayer = AmusementData.GetAmusementGuestById(m_Player.RoleAttr.RoleID);
		if (amusementPlayer != null)
		{
			Command_StopPlayerAnimation changePlayerAnimationCommand = new Command_StopPlayerAnimation(m_Player);
			changePlayerAnimationCommand.Execute();

			Command_SetParent playerToSelf = new Command_SetParent(m_Player.transform, null);
			playerToSelf.Execute();

			Command_SetLocalPosition changePlayerPosition = new Command_SetLocalPosition(m_Player.transform, new Vector3(amusementPlayer.m_fPosX, amusementPlayer.m_fPosY, amusementPlayer.m_fPosZ));
			changePlayerPosition.Execute();

			Command_SetLocalRotation changePlayerRotation = new Command_SetLocalRotation(m_Player.transform, Quaternion.Euler(Vector3.up * amusementPlayer.m_fOrient));
			changePlayerRotation.Execute();
		}

		if (CommonLogicData.IsMainPlayer(m_Player.RoleAttr.RoleID))
		{
			FreeCamera();
		}
	}

	void PlayerFollowDevice()
	{
		// The player is hidden and seated on the device's move-to transform. No pose is saved,
		// because DisPlayerFollowDevice places the player at a dock instead.
		m_Player.SendMessage("HidePlayer", SendMessageOptions.DontRequireReceiver);

		Transform playerMoveTo = m_SceneItem.SceneBehaviour.GetPlayerMoveToTrans();
		
		Command_SetParent playerToDevice = new Command_SetParent(m_Player.transform, playerMoveTo);
		playerToDevice.Execute();

		Command_SetLocalPosition resetPlayerPosition = new Command_SetLocalPosition(m_Player.transform, Vector3.zero);
		resetPlayerPosition.Execute();

		Command_SetLocalRotation resetPlayerRotation = new Command_SetLocalRotation(m_Player.transform, Quaternion.Euler(Vector3.up));
		resetPlayerRotation.Execute();

		if (CommonLogicData.IsMainPlayer(m_Player.RoleAttr.RoleID))
		{
			MoveCamera();
		}
	}

	void DisPlayerFollowDevice()
	{
		m_Player.SendMessage("ShowPlayer", SendMessageOptions.DontRequireReceiver);

		// If the scene has an AmusementScene component, the player is parented to the undersea
		// boat's dock (a null parent for any other device) and its local pose is zeroed, placing
		// it at the dock.
		if (CSceneBehaviour.Current != null)
		{
			AmusementScene scene = CSceneBehaviour.Current.gameObject.GetComponent<AmusementScene>();
			if (scene != null)
			{
				Transform newParent = null;

				if (m_SceneItem.DeviceID == (int)AmusementDevice.UnderseaBoat)
				{
					newParent = scene.GetUnderseaBoatDockTrans();
				}

				Command_SetParent playerToDock = new Command_SetParent(m_Player.transform, newParent);
				playerToDock.Execute();

				Command_SetLocalPosition resetPlayerPosition = new Command_SetLocalPosition(m_Player.transform, Vector3.zero);
				resetPlayerPosition.Execute();

				Command_SetLocalRotation resetPlayerRotation = new Command_SetLocalRotation(m_Player.transform, Quaternion.Euler(Vector3.up));
				resetPlayerRotation.Execute();
			}
		}

		// The player ends with no parent whether or not the dock step ran.
		Command_SetParent playerToSelf = new Command_SetParent(m_Player.transform, null);
		playerToSelf.Execute();

		// For the main player, the camera is freed and the player object is asked to resync its
		// movement after being moved to the dock.
		if (CommonLogicData.IsMainPlayer(m_Player.RoleAttr.RoleID))
		{
			FreeCamera();

			m_Player.SendMessage("RequestSyncMoveInfo", SendMessageOptions.DontRequireReceiver);
		}
	}

	void PlayExpressLoveEffect(byte relationType)
	{
		ParticleSystem effect = null;

		// An inviter gets the express-love effect, an invitee the show-love effect, and any other
		// relation type gets none.
		if (relationType == AmusementRelationType.Inviter)
		{
			effect = m_SceneItem.SceneBehaviour.GetExpressLoveEffect();
		}
		else if (relationType == AmusementRelationType.Invitee)
		{
			effect = m_SceneItem.SceneBehaviour.GetShowLoveEffect();
		}

		if (effect != null)
		{
			// Looping is turned off so that each call plays the effect once.
			effect.loop = false;
			effect.Play();
		}
	}

	void DoState(SceneBehaviourParam param)
	{
		Clear();

		m_Player = param.m_Player;
		m_SceneItem = param.m_SceneItem;

		PlayerStateAnimation(param.m_PartnerType, param.m_ActionState, param.m_OnFinish, param.m_FinishData);
	}

	void PlayerStateAnimation(byte relationType, AmuseActionState state, SceneBehaviourParam.OnFinished finish, object finishData)
	{
		// Pairs players the same way as PlayerMoveAndAnimation, but looks up couple names by
		// relationType and the action state, and plays each clip once.
		AmusementPlayer amusementPlayer = AmusementData.GetAmusementGuestById(m_Player.RoleAttr.RoleID);

		if (m_SceneItem != null)
		{
			string boyAni = m_SceneItem.SceneBehaviour.GetBoyAnimation();
			string girlAni = m_SceneItem.SceneBehaviour.GetGirlAnimation();

			string boyCoupleAni = m_SceneItem.SceneBehaviour.GetBoyCoupleAnimation(relationType, (byte)state);
			string girlCoupleAni = m_SceneItem.SceneBehaviour.GetGirlCoupleAnimation(relationType, (byte)state);

			if (string.IsNullOrEmpty(boyCoupleAni))
			{
				boyCoupleAni = boyAni;
			}

			if (string.IsNullOrEmpty(girlCoupleAni))
			{
				girlCoupleAni = girlAni;
			}

			List<uint> idList = AmusementData.GetOtherPlayerOnItem(m_SceneItem.ItemIndex, m_Player.RoleAttr.RoleID);
			if (idList.Count > 0)
			{
				PlayerBase boy = AmusementData.GetAmusementPlayerById(idList[0]);
				if (boy != null)
				{
					bool isInviter = false;
					if (amusementPlayer != null)
					{
						isInviter = amusementPlayer.m_IsInviter;
					}

					bool sameSex = m_Player.RoleAttr.IsBoy == boy.RoleAttr.IsBoy ? true : false;
					string aniName = GetCoupleAnimation(sameSex, m_Player.RoleAttr.IsBoy, isInviter, boyCoupleAni, girlCoupleAni);
					string otherAniName = GetCoupleAnimation(sameSex, boy.RoleAttr.IsBoy, !isInviter, boyCoupleAni, girlCoupleAni);

					// Both players' current animations are stopped first, so the state clip
					// replaces whatever loop was running.
					Command_StopPlayerAnimation stopPlayerAnimationCommand = new Command_StopPlayerAnimation(m_Player);
					stopPlayerAnimationCommand.Execute();

					Command_StopPlayerAnimation stopCouplePlayerAnimationCommand = new Command_StopPlayerAnimation(boy);
					stopCouplePlayerAnimationCommand.Execute();

					// Only this player's command carries the finish callback and its data; the
					// partner's gets null, so only this side can invoke it.
					Command_PlayerStateAnimation playerPlayAnimationCommand = new Command_PlayerStateAnimation(m_Player, aniName, 0.0f, WrapMode.Once, finish, finishData);
					playerPlayAnimationCommand.Execute();

					Command_PlayerStateAnimation couplePlayerPlayAnimationCommand = new Command_PlayerStateAnimation(boy, otherAniName, 0.0f, WrapMode.Once, null, null);
					couplePlayerPlayAnimationCommand.Execute();

					// The show-love effect plays for every state animation that has a partner,
					// whatever relationType is.
					PlayExpressLoveEffect(AmusementRelationType.Invitee);
				}
				else if (finish != null)
				{
					// When the partner ID has no player object, the callback runs at once with its
					// data.
					finish(finishData);
				}
			}
			else if (finish != null)
			{
				finish(finishData);
			}
			
		}
		else
		{
			// With no item the callback still fires, so callers waiting on it do not hang. The same
			// holds with no partner.
			if (finish != null)
			{
				finish(finishData);
			}
		}
	}

	/// <summary>
	/// Picks boyAni or girlAni by isBoy. For a same-sex pair on the ShiGuangDan device the role
	/// decides instead: with two girls, the inviter gets boyAni and the partner, passed !isInviter,
	/// gets girlAni. With no item the device counts as None, so only sex decides.
	/// </summary>
	string GetCoupleAnimation(bool sameSex, bool isBoy, bool isInviter, string boyAni, string girlAni)
	{
		string aniName = isBoy ? boyAni : girlAni;

		AmusementDevice device = AmusementDevice.None;
		if (m_SceneItem != null)
		{
			device = (AmusementDevice)m_SceneItem.DeviceID;
		}

		if (sameSex && device == AmusementDevice.ShiGuangDan)
		{
			if (isInviter)
			{
				aniName = boyAni;
			}
			else
			{
				aniName = girlAni;
			}
		}

		return aniName;
	}
}
