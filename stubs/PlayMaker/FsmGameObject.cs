// Stand-in for PlayMaker's HutongGames.PlayMaker.FsmGameObject: an object variable of a state machine.
namespace HutongGames.PlayMaker
{
    public class FsmGameObject
    {
        public UnityEngine.GameObject Value { get; set; }
    }
}
