// Stand-in for PlayMaker's HutongGames.PlayMaker.Fsm: the state machine of a PlayMakerFSM.
namespace HutongGames.PlayMaker
{
    public class Fsm
    {
        private PlayMakerFSM m_Owner;

        public Fsm(PlayMakerFSM owner)
        {
            m_Owner = owner;
        }

        public void Event(string eventName)
        {
            m_Owner.SendEvent(eventName);
        }
    }
}
