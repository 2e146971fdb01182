// Stand-in for the engine's UnityEngine.MonoBehaviour: the frame loop calls its messages by name.
using System;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_bAwoken;
        internal bool m_bStarted;

        internal static MethodInfo FindMethod(Type type, string methodName)
        {
            return FindMethod(type, methodName, null);
        }

        // With args, the overload whose parameters take them, as the engine picks among a message's overloads.
        internal static MethodInfo FindMethod(Type type, string methodName, object[] args)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (method.Name == methodName && (args == null || Takes(method, args)))
                    {
                        return method;
                    }
                }
            }
            return null;
        }

        private static bool Takes(MethodInfo method, object[] args)
        {
            ParameterInfo[] parameters = method.GetParameters();
            if (parameters.Length != args.Length)
            {
                return false;
            }
            for (int i = 0; i < args.Length; ++i)
            {
                if (args[i] != null && !parameters[i].ParameterType.IsInstanceOfType(args[i]))
                {
                    return false;
                }
            }
            return true;
        }

        internal bool CallMessage(string methodName, params object[] args)
        {
            MethodInfo method = FindMethod(GetType(), methodName, args);
            if (method == null)
            {
                return false;
            }
            try
            {
                object result = method.Invoke(this, args);
                // Any message that returns an enumerator runs as a coroutine here, Awake and
                // Update included, while Unity does not run those two as coroutines.
                if (result is System.Collections.IEnumerator)
                {
                    StartCoroutine((System.Collections.IEnumerator)result);
                }
            }
            catch (TargetInvocationException ex)
            {
                Debug.LogException(ex.InnerException);
            }
            return true;
        }

        internal void Awaken()
        {
            if (m_bAwoken)
            {
                return;
            }
            m_bAwoken = true;
            EngineLoop.Add(this);
            CallMessage("Awake");
            if (enabled && !m_bDestroyed)
            {
                CallMessage("OnEnable");
            }
        }

        internal override void DestroyNow()
        {
            if (m_bDestroyed)
            {
                return;
            }
            if (m_bAwoken)
            {
                if (enabled && m_GameObject.activeInHierarchy)
                {
                    CallMessage("OnDisable");
                }
                CallMessage("OnDestroy");
            }
            EngineLoop.Remove(this);
            base.DestroyNow();
        }

        public Coroutine StartCoroutine(System.Collections.IEnumerator routine)
        {
            return RunCoroutine(routine, null);
        }

        /// <summary>
        /// Starts the named coroutine method with the value; StopCoroutine stops it by that name.
        /// </summary>
        public Coroutine StartCoroutine(string methodName, object value)
        {
            // An unknown name leaves the method null and throws here, while Unity logs that the
            // coroutine couldn't be started.
            MethodInfo method = FindMethod(GetType(), methodName);
            object[] args = method.GetParameters().Length == 0 ? new object[0] : new object[] { value };
            return RunCoroutine((System.Collections.IEnumerator)method.Invoke(this, args), methodName);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, null);
        }

        public void StopCoroutine(string methodName)
        {
            EngineLoop.StopCoroutines(this, methodName);
        }

        public void StopAllCoroutines()
        {
            EngineLoop.StopCoroutines(this, null);
        }

        private Coroutine RunCoroutine(System.Collections.IEnumerator routine, string methodName)
        {
            Coroutine coroutine = new Coroutine(this, routine);
            coroutine.m_MethodName = methodName;
            EngineLoop.AddCoroutine(coroutine);
            coroutine.Step();
            return coroutine;
        }
    }
}
