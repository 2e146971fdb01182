// Stand-in for PlayMaker's HutongGames.PlayMaker.FsmString: a string variable of a state machine.
namespace HutongGames.PlayMaker
{
    public class FsmString
    {
        public string Value { get; set; }
    }
}
