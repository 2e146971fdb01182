/*
 * Decodes the reply to an outfit change as one byte cast to ETShowErrorCode.
 */
namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// The result of changing a show outfit.
    /// </summary>
    public class GameMsg_S2C_TShow_UpdateClothGroupRes : GameMsgBase
    {
        public ETShowErrorCode m_nResult;

        public GameMsg_S2C_TShow_UpdateClothGroupRes()
            : base(GameMsgType.MSG_S2C_TShow_UpdateClothGroupRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // One byte wide on the wire whatever the enum's underlying type, and cast with no
            // range check.
            m_nResult = (ETShowErrorCode)DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_TShow_UpdateClothGroupRes();
        }
    }
}
