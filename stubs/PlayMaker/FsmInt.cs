// Stand-in for PlayMaker's HutongGames.PlayMaker.FsmInt: a named int variable of a state machine.
namespace HutongGames.PlayMaker
{
    public class FsmInt
    {
        public int Value;
    }
}
