/*
 * Decodes the result of adding a show outfit. The body is a single byte cast to ETShowErrorCode,
 * the same code type the delete reply uses.
 */
namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// The result of adding a show outfit.
    /// </summary>
    public class GameMsg_S2C_TShow_InsertClothGroupRes : GameMsgBase
    {
        public ETShowErrorCode m_eResult;

        public GameMsg_S2C_TShow_InsertClothGroupRes()
            : base(GameMsgType.MSG_S2C_TShow_InsertClothGroupRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_eResult = (ETShowErrorCode)DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_TShow_InsertClothGroupRes();
        }
    }
}
