// Stand-in for PlayMaker's HutongGames.PlayMaker.FsmBool: a named bool variable of a state machine.
namespace HutongGames.PlayMaker
{
    public class FsmBool
    {
        public bool Value { get; set; }
    }
}
