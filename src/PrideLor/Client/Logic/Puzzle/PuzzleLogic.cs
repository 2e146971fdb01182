using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.Puzzle
{
    public class PuzzleLogic : BaseLogic
    {
        public PuzzleLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {
        }

        public static PuzzleLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new PuzzleLogic(netObserver);
        }
    }
}
