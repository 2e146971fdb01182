namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// Answer to starting a challenge storey: the same room answer as a boss fight's.
    /// </summary>
    public class GameMsg_S2C_RequestStartChallengeRes : GameMsg_S2C_RequestFightBigMamaRes
    {
        public GameMsg_S2C_RequestStartChallengeRes()
            : base(GameMsgType.MSG_S2C_RequestStartChallengeRes)
        {
        }

        public static new GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RequestStartChallengeRes();
        }
    }
}
