namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// I am already signed up for the catwalk show.
    /// </summary>
    public class GameMsg_S2C_TShow_SignedUp : GameMsgBase
    {
        public GameMsg_S2C_TShow_SignedUp()
            : base(GameMsgType.MSG_S2C_TShow_SignedUp)
        {
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_TShow_SignedUp();
        }
    }
}
