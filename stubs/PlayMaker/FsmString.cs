// Stand-in for PlayMaker's HutongGames.PlayMaker.FsmString: a named string variable of a state machine.
namespace HutongGames.PlayMaker
{
    public class FsmString
    {
        public string Value;
    }
}
