/*
 * Decodes the end of a dance as eleven int arrays followed by a list of heart beat marks. Each
 * array is sent as a ushort length and then that many ints. The arrays arrive in a fixed order:
 * place, grade, mark, exp, perfect, cool, good, bad, miss, special, and then team marks. Nothing
 * in the data names a field, so reading in any other order would misread every later value. The
 * heart beat entries come last, each read by HeartBeatMarkInfo.doDecode.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Room
{
    /// <summary>
    /// The dance ended: each dancer's place, grade, mark, exp and note counts by seat, the team marks and the heart beat marks.
    /// </summary>
    public class GameMsg_S2C_EndRoomSuc : GameMsgBase
    {
        /// <summary>
        /// Every array starts empty and is replaced, not filled, by doDecode, so a length of 0
        /// yields an empty array rather than null.
        /// </summary>
        public int[] m_szDancerPlace = new int[0];
        public int[] m_szDancerGrade = new int[0];
        public int[] m_szDancerMark = new int[0];
        public int[] m_szDancerExp = new int[0];
        public int[] m_szDancerPerfect = new int[0];
        public int[] m_szDancerCool = new int[0];
        public int[] m_szDancerGood = new int[0];
        public int[] m_szDancerBad = new int[0];
        public int[] m_szDancerMiss = new int[0];
        public int[] m_szDancerSpecial = new int[0];
        public int[] m_szDanceTeamMark = new int[0];
        public List<HeartBeatMarkInfo> m_HeartBeatMarkInfo = new List<HeartBeatMarkInfo>();

        public GameMsg_S2C_EndRoomSuc()
            : base(GameMsgType.MSG_S2C_EndRoomSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Allocating from the length just read sizes the array exactly: for example, a length
            // of 3 followed by the ints 2, 1 and 3 gives m_szDancerPlace = [2,1,3].
            m_szDancerPlace = new int[DataIn.GetUShort()];
            for (int i = 0; i < m_szDancerPlace.Length; ++i)
            {
                m_szDancerPlace[i] = DataIn.GetInt();
            }
            // Each array's length is read right after the previous array's last int, so the length
            // of any array depends on all the earlier reads being correct.
            m_szDancerGrade = new int[DataIn.GetUShort()];
            for (int i = 0; i < m_szDancerGrade.Length; ++i)
            {
                m_szDancerGrade[i] = DataIn.GetInt();
            }
            m_szDancerMark = new int[DataIn.GetUShort()];
            for (int i = 0; i < m_szDancerMark.Length; ++i)
            {
                m_szDancerMark[i] = DataIn.GetInt();
            }
            m_szDancerExp = new int[DataIn.GetUShort()];
            for (int i = 0; i < m_szDancerExp.Length; ++i)
            {
                m_szDancerExp[i] = DataIn.GetInt();
            }
            m_szDancerPerfect = new int[DataIn.GetUShort()];
            for (int i = 0; i < m_szDancerPerfect.Length; ++i)
            {
                m_szDancerPerfect[i] = DataIn.GetInt();
            }
            m_szDancerCool = new int[DataIn.GetUShort()];
            for (int i = 0; i < m_szDancerCool.Length; ++i)
            {
                m_szDancerCool[i] = DataIn.GetInt();
            }
            m_szDancerGood = new int[DataIn.GetUShort()];
            for (int i = 0; i < m_szDancerGood.Length; ++i)
            {
                m_szDancerGood[i] = DataIn.GetInt();
            }
            m_szDancerBad = new int[DataIn.GetUShort()];
            for (int i = 0; i < m_szDancerBad.Length; ++i)
            {
                m_szDancerBad[i] = DataIn.GetInt();
            }
            m_szDancerMiss = new int[DataIn.GetUShort()];
            for (int i = 0; i < m_szDancerMiss.Length; ++i)
            {
                m_szDancerMiss[i] = DataIn.GetInt();
            }
            m_szDancerSpecial = new int[DataIn.GetUShort()];
            for (int i = 0; i < m_szDancerSpecial.Length; ++i)
            {
                m_szDancerSpecial[i] = DataIn.GetInt();
            }
            // The team mark length is read on its own and may differ from the length of the dancer
            // arrays.
            m_szDanceTeamMark = new int[DataIn.GetUShort()];
            for (int i = 0; i < m_szDanceTeamMark.Length; ++i)
            {
                m_szDanceTeamMark[i] = DataIn.GetInt();
            }
            // Unlike the arrays, the list is reused, so it is cleared before the new entries are
            // added.
            m_HeartBeatMarkInfo.Clear();
            ushort heartBeatMarkInfoCount = DataIn.GetUShort();
            for (int i = 0; i < heartBeatMarkInfoCount; ++i)
            {
                HeartBeatMarkInfo item = new HeartBeatMarkInfo();
                item.doDecode(DataIn);
                m_HeartBeatMarkInfo.Add(item);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_EndRoomSuc();
        }
    }
}
