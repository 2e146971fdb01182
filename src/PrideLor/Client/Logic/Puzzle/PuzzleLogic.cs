/*
 * Registers for the puzzle sync message on the BaseLogic observer and copies its open flag and
 * list into PuzzleData.
 */
using PrideLor.Client.Network;
using PrideLor.Client.Network.Puzzle;

namespace PrideLor.Client.Logic.Puzzle
{
    public class PuzzleLogic : BaseLogic
    {
        public PuzzleLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {
        }

        public static PuzzleLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new PuzzleLogic(netObserver);
        }

        public override void RegistNetMessage()
        {
            // Base registration first, then the sync handler.
            base.RegistNetMessage();
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SyncPuzzleData, OnSyncPuzzleData);
        }

        private void OnSyncPuzzleData(GameMsgBase msg)
        {
            GameMsg_S2C_SyncPuzzleData recvMsg = (GameMsg_S2C_SyncPuzzleData)msg;
            PuzzleData.m_PuzzleOpen = recvMsg.m_IsOpen;
            // Replaces the list whole; puzzles missing from the sync are gone from PuzzleData.
            PuzzleData.m_PuzzleList = recvMsg.m_PuzzleList;
        }
    }
}
