/*
 * Sends a list of role IDs to invite, written as a ushort count followed by each ID as a uint.
 */
using System.Collections.Generic;
namespace PrideLor.Client.Network.Amusement
{
    /// <summary>
    /// Invites players into the amusement room.
    /// </summary>
    public class GameMsg_C2S_InviteAmusementPlayer : GameMsgBase
    {
        public List<uint> mInviteList = new List<uint>();

        public GameMsg_C2S_InviteAmusementPlayer()
            : base(GameMsgType.MSG_C2S_InviteAmusementPlayer)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            // The cast keeps only the low 16 bits, so the count matches the list only while it
            // holds at most 65535 IDs.
            DataOut.PutUShort((ushort)mInviteList.Count);
            foreach (uint roleID in mInviteList)
            {
                DataOut.PutUInt(roleID);
            }
            return true;
        }
    }
}
