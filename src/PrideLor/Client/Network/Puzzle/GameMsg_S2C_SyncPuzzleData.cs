/*
 * Decodes the puzzle activity's open flag, then a ushort count and that many PuzzleInfo entries,
 * each of which reads itself from the same reader.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Puzzle
{
    /// <summary>
    /// Whether the puzzle activity is open, and its puzzles.
    /// </summary>
    public class GameMsg_S2C_SyncPuzzleData : GameMsgBase
    {
        public bool m_IsOpen;
        public List<PuzzleInfo> m_PuzzleList = new List<PuzzleInfo>();

        public GameMsg_S2C_SyncPuzzleData()
            : base(GameMsgType.MSG_S2C_SyncPuzzleData)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The flag must be read before the count because the fields arrive in that order.
            m_IsOpen = DataIn.GetBool();

            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                // A new PuzzleInfo for each entry keeps every decoded puzzle a distinct object in
                // the list.
                PuzzleInfo info = new PuzzleInfo();
                info.doDecode(DataIn);
                m_PuzzleList.Add(info);
            }

            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_SyncPuzzleData();
        }
    }
}
