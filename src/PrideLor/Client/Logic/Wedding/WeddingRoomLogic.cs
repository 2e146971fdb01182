/*
 * Turns each server refusal of a wedding room request into a tip box with an OK button.
 * RegistNetMessage ties four failure message types to their handlers. Each handler casts the
 * message to its own type and hands its error string to ShowError, which passes it through
 * SystemTips.GetTipsContent and shows the result with TipsBoxMgr. The handlers share no state, so
 * the refusals may arrive in any order.
 */
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Wedding;
using UnityEngine;

namespace PrideLor.Client.Logic.Wedding
{
    // The refusals of wedding room requests; MainLogic handles the successes.
    public class WeddingRoomLogic : BaseLogic
    {
        public WeddingRoomLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {
        }

        public static WeddingRoomLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new WeddingRoomLogic(netObserver);
        }

        public static void GetMainLogicObj(GameObject gameObj)
        {
        }

        public override void RegistNetMessage()
        {
            // Keeps the base class's registrations in place before adding these four.
            base.RegistNetMessage();
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_QuitWeddingRoomFail, OnQuitWeddingRoomFail);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_KickWeddingPlayerFail, OnKickWeddingPlayerFail);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChangeWeddingRoomPwdFail, OnChangeWeddingRoomPwdFail);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SetWeddingPlayerTypeFail, OnSetWeddingPlayerTypeFail);
        }

        private void OnQuitWeddingRoomFail(GameMsgBase msg)
        {
            // The cast throws InvalidCastException if this handler is ever given a message of
            // another type, so each handler must stay registered under its own message type only.
            GameMsg_S2C_QuitWeddingRoomFail recvMsg = (GameMsg_S2C_QuitWeddingRoomFail)msg;
            ShowError(recvMsg.m_Error);
        }

        private void OnKickWeddingPlayerFail(GameMsgBase msg)
        {
            GameMsg_S2C_KickWeddingPlayerFail recvMsg = (GameMsg_S2C_KickWeddingPlayerFail)msg;
            ShowError(recvMsg.m_Error);
        }

        private void OnChangeWeddingRoomPwdFail(GameMsgBase msg)
        {
            GameMsg_S2C_ChangeWeddingRoomPwdFail recvMsg = (GameMsg_S2C_ChangeWeddingRoomPwdFail)msg;
            ShowError(recvMsg.m_Error);
        }

        private void OnSetWeddingPlayerTypeFail(GameMsgBase msg)
        {
            GameMsg_S2C_SetWeddingPlayerTypeFail recvMsg = (GameMsg_S2C_SetWeddingPlayerTypeFail)msg;
            ShowError(recvMsg.m_Error);
        }

        private static void ShowError(string error)
        {
            TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent(error));
        }
    }
}
