/*
 * Declares the parameter bag for scene behaviours and the abstract members an amusement scene must
 * supply. It also declares static AmusementMgr helpers, each of which broadcasts one named
 * Messenger message with its arguments and does nothing else. Any reaction is left to whatever
 * listens for that message name.
 */
using UnityEngine;
using PrideLor.Client.Common;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Logic;
using System.Collections.Generic;

namespace PrideLor.Client.Logic.Amusement
{
    /// <summary>
    /// Plain data carrier for one behaviour: the player, scene item, partner type, duration and
    /// action state. It also carries an optional finish handler and an untyped object kept
    /// alongside it.
    /// </summary>
    public class SceneBehaviourParam
    {
        public PlayerBase m_Player = null;
        public ISceneItem m_SceneItem = null;
        public byte m_PartnerType = 0;
        public float m_Duration = 0;
        public AmuseActionState m_ActionState;

        public delegate void OnFinished(object o);
        public OnFinished m_OnFinish = null;
        public object m_FinishData = null;
    }
}


/// <summary>
/// An amusement scene must handle a newly entered player, expose the undersea boat dock transform
/// and place a player at a given ocean position.
/// </summary>
public abstract class IAmusementScene : IScenceType
{
    public abstract void NewPlayerEnter(PlayerBase player);

    public abstract Transform GetUnderseaBoatDockTrans();

    public abstract void SetPlayerToOcean(Vector3 playerPos);
}

namespace PrideLor.Client.Logic
{
    namespace Amusement
    {
        public partial class AmusementMgr
        {
            /// <summary>
            /// All helpers below are stateless: the message names are fixed strings, and the
            /// arguments are passed through unchanged.
            /// </summary>
            public static void ChangeVehicleUI(bool isChanged)
            {
                Messenger<bool>.Broadcast("VEHICLE_CHANGE_UI",isChanged);
            }
            public static void ChangeToDeviceUI(BehaviourUIType uiType)
            {
                Messenger<BehaviourUIType>.Broadcast("AMUSEMENT_CHANGE_TO_DEVICE_UI", uiType);
            
            }
            public static void ChangeToRoomUI()
            {
                Messenger.Broadcast("AMUSEMENT_CHANGE_TO_ROOM_UI");
            }

            public static void ChangeDeviceInviteBtn(List<int> sceneItem, bool forbidden)
            {
                Messenger<List<int>, bool>.Broadcast("AMUSEMENT_CHANGE_DEVICE_INVITE_BUTTON", sceneItem, forbidden);
            }
            public static void RequestStopPose()
            {
                Messenger.Broadcast("AMUSEMENT_REQUEST_STOP_POST");
            }

            public static void ChangeOnDeviceUI(bool isChanged)
            {
                Messenger<bool>.Broadcast("AMUSEMENT_CHANGE_ON_DEVICE_UI",isChanged);
            }
        }
    }
}
