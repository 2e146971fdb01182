/*
 * Whether puzzles are open and their list as last synced; ClearPuzzleCache resets the flag and
 * empties the list in place.
 */
using System.Collections.Generic;
using PrideLor.Client.Network.Puzzle;

namespace PrideLor.Client.Logic.Puzzle
{
    public static class PuzzleData
    {
        public static bool m_PuzzleOpen = false;
        public static List<PuzzleInfo> m_PuzzleList = new List<PuzzleInfo>();

        public static void ClearPuzzleCache()
        {
            m_PuzzleOpen = false;
            m_PuzzleList.Clear();
        }
    }
}
