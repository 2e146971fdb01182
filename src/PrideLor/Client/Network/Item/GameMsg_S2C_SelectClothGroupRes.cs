using System.Collections.Generic;

namespace PrideLor.Client.Network.Item
{
    /// <summary>
    /// The group now worn, or the tips key of why it was not; clothes that could not be put on.
    /// </summary>
    public class GameMsg_S2C_SelectClothGroupRes : GameMsgBase
    {
        public byte m_nSelectGroup;
        public string m_strError = string.Empty;
        public List<ClothGroupErrorInfo> m_listClothError = new List<ClothGroupErrorInfo>();

        public GameMsg_S2C_SelectClothGroupRes()
            : base(GameMsgType.MSG_S2C_SelectClothGroupRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nSelectGroup = DataIn.GetByte();
            m_strError = DataIn.GetPerfixString();
            m_listClothError = ClothGroupErrorInfo.DecodeList(DataIn);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_SelectClothGroupRes();
        }
    }
}
