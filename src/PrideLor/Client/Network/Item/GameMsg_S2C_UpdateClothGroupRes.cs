using System.Collections.Generic;

namespace PrideLor.Client.Network.Item
{
    /// <summary>
    /// A group's new clothes, or the tips key of why they were not saved and the clothes at fault.
    /// </summary>
    public class GameMsg_S2C_UpdateClothGroupRes : GameMsgBase
    {
        public byte m_nUpdateGroup;
        public string m_strError = string.Empty;
        public List<ClothGroupErrorInfo> m_listClothError = new List<ClothGroupErrorInfo>();
        public List<ClothGroupItemInfo> m_listClothInfo = new List<ClothGroupItemInfo>();

        public GameMsg_S2C_UpdateClothGroupRes()
            : base(GameMsgType.MSG_S2C_UpdateClothGroupRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nUpdateGroup = DataIn.GetByte();
            m_strError = DataIn.GetPerfixString();
            m_listClothError = ClothGroupErrorInfo.DecodeList(DataIn);
            m_listClothInfo = ClothGroupItemInfo.DecodeList(DataIn);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_UpdateClothGroupRes();
        }
    }
}
