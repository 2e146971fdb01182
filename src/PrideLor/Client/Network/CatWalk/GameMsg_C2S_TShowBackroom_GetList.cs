/*
 * Builds the client request for a page of the catwalk backroom list. doEncode writes the page
 * number and the count as uints, and the body holds nothing else.
 */
namespace PrideLor.Client.Network.CatWalk
{
    public class GameMsg_C2S_TShowBackroom_GetList : GameMsgBase
    {
        public uint m_nPage;
        public uint m_nCount;

        public GameMsg_C2S_TShowBackroom_GetList()
            : base(GameMsgType.MSG_C2S_TShowBackroom_GetList)
        {
        }

        /// <summary>
        /// Page, then count, both as uints.
        /// </summary>
        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_nPage);
            DataOut.PutUInt(m_nCount);
            return true;
        }
    }
}
