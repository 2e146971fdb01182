// Stand-in for PlayMaker's HutongGames.PlayMaker.FsmVariables: a state machine's variables by name;
// the graph that declares them is art data, so a variable is made the first time it is asked for.
using System.Collections.Generic;

namespace HutongGames.PlayMaker
{
    public class FsmVariables
    {
        private Dictionary<string, FsmBool> m_Bools = new Dictionary<string, FsmBool>();
        private Dictionary<string, FsmString> m_Strings = new Dictionary<string, FsmString>();
        private Dictionary<string, FsmInt> m_Ints = new Dictionary<string, FsmInt>();

        public FsmBool GetFsmBool(string name)
        {
            return Get(m_Bools, name);
        }

        public FsmString GetFsmString(string name)
        {
            return Get(m_Strings, name);
        }

        public FsmInt GetFsmInt(string name)
        {
            return Get(m_Ints, name);
        }

        private static T Get<T>(Dictionary<string, T> variables, string name) where T : new()
        {
            T variable;
            if (!variables.TryGetValue(name, out variable))
            {
                variable = new T();
                variables[name] = variable;
            }
            return variable;
        }
    }
}
