// Stand-in for PlayMaker's HutongGames.PlayMaker.FsmVariables: a state machine's named variables,
// made when first asked for since the graph that declares them is art data not held here.
using System.Collections.Generic;

namespace HutongGames.PlayMaker
{
    public class FsmVariables
    {
        private Dictionary<string, FsmString> m_Strings = new Dictionary<string, FsmString>();

        public FsmString GetFsmString(string name)
        {
            FsmString variable;
            if (!m_Strings.TryGetValue(name, out variable))
            {
                variable = new FsmString();
                m_Strings[name] = variable;
            }
            return variable;
        }
    }
}
