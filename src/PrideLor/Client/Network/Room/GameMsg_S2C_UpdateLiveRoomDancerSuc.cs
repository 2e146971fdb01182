/*
 * Server update of a live room's lineup. It carries the receiver's own room type and an operator
 * flag, then two ushort-counted lists of RoomPlayerInfo, dancers first and audience second. Each
 * list is cleared before it is refilled. Each player record decodes its own bytes, so the audience
 * count is read only after every dancer has been consumed.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Room
{
    public class GameMsg_S2C_UpdateLiveRoomDancerSuc : GameMsgBase
    {
        public byte mSelfRoomType;
        public bool mIsOperator;
        public List<RoomPlayerInfo> mDancerList = new List<RoomPlayerInfo>();
        public List<RoomPlayerInfo> mAudienceList = new List<RoomPlayerInfo>();

        public GameMsg_S2C_UpdateLiveRoomDancerSuc()
            : base(GameMsgType.MSG_S2C_UpdateLiveRoomDancerSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            mSelfRoomType = DataIn.GetByte();
            mIsOperator = DataIn.GetBool();
            mDancerList.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                RoomPlayerInfo item = new RoomPlayerInfo();
                item.doDecode(DataIn);
                mDancerList.Add(item);
            }
            mAudienceList.Clear();
            // The same count variable is reused here; a count of 0 leaves the audience list empty.
            count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                RoomPlayerInfo item = new RoomPlayerInfo();
                item.doDecode(DataIn);
                mAudienceList.Add(item);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_UpdateLiveRoomDancerSuc();
        }
    }
}
