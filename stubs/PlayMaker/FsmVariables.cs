// Stand-in for PlayMaker's HutongGames.PlayMaker.FsmVariables: named variables, made when first asked for.
using System.Collections.Generic;

namespace HutongGames.PlayMaker
{
    public class FsmVariables
    {
        private Dictionary<string, FsmBool> m_Bools = new Dictionary<string, FsmBool>();
        private Dictionary<string, FsmString> m_Strings = new Dictionary<string, FsmString>();
        private Dictionary<string, FsmInt> m_Ints = new Dictionary<string, FsmInt>();
        private Dictionary<string, FsmGameObject> m_GameObjects = new Dictionary<string, FsmGameObject>();

        public FsmBool GetFsmBool(string name)
        {
            return Get(m_Bools, name);
        }

        /// <summary>
        /// Null when no bool of that name was set.
        /// </summary>
        public FsmBool FindFsmBool(string name)
        {
            FsmBool variable;
            return m_Bools.TryGetValue(name, out variable) ? variable : null;
        }

        public FsmString GetFsmString(string name)
        {
            return Get(m_Strings, name);
        }

        public FsmInt GetFsmInt(string name)
        {
            return Get(m_Ints, name);
        }

        public FsmGameObject GetFsmGameObject(string name)
        {
            return Get(m_GameObjects, name);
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
