/*
 * Builds a client request that names one role; doEncode writes m_nRoleID as a uint, and that is
 * the whole body.
 */
namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// Asks for a role's show outfits.
    /// </summary>
    public class GameMsg_C2S_TShow_RequestRoleClothGroups : GameMsgBase
    {
        public uint m_nRoleID;

        public GameMsg_C2S_TShow_RequestRoleClothGroups()
            : base(GameMsgType.MSG_C2S_TShow_RequestRoleClothGroups)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_nRoleID);
            return true;
        }
    }
}
