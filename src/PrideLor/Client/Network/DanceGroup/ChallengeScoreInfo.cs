namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The dance group's result on a challenge storey: the storey, its score and its rank.
    /// </summary>
    public class ChallengeScoreInfo
    {
        public void doDecode(NetReadBuffer DataIn)
        {
            DataIn.GetInt();
            DataIn.GetUInt();
            DataIn.GetUShort();
        }
    }
}
