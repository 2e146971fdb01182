/*
 * Decodes the answer to a rename request: a ushort result, then the new name read with
 * GetPerfixString.
 */
namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The answer to renaming the dance group; 0 is success.
    /// </summary>
    public class GameMsg_S2C_RequestChangeDanceGroupNameResult : GameMsgBase
    {
        public ushort m_nResult;
        public string m_strNewName = string.Empty;

        public GameMsg_S2C_RequestChangeDanceGroupNameResult()
            : base(GameMsgType.MSG_S2C_RequestChangeDanceGroupNameResult)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nResult = DataIn.GetUShort();
            // The name is read whatever the result, so even a failed rename consumes the string
            // data that follows.
            m_strNewName = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RequestChangeDanceGroupNameResult();
        }
    }
}
