/*
 * Client request for a VIP extra reward that writes only the reward type byte, using PutByte.
 */
namespace PrideLor.Client.Network.VIP
{
    public class GameMsg_C2S_RequestVipExtraReward : GameMsgBase
    {
        public byte m_nVipRewardType;

        public GameMsg_C2S_RequestVipExtraReward()
            : base(GameMsgType.MSG_C2S_RequestVipExtraReward)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_nVipRewardType);
            return true;
        }
    }
}
