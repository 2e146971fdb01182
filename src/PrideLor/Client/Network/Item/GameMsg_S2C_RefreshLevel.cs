/*
 * Carries the main player's level as a single ushort read into nLevel. doDecode always returns
 * true.
 */
namespace PrideLor.Client.Network.Item
{
    /// <summary>
    /// The main player's level now.
    /// </summary>
    public class GameMsg_S2C_RefreshLevel : GameMsgBase
    {
        public ushort nLevel;

        public GameMsg_S2C_RefreshLevel()
            : base(GameMsgType.MSG_S2C_RefreshLevel)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // A ushort caps the level at 65535.
            nLevel = DataIn.GetUShort();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RefreshLevel();
        }
    }
}
