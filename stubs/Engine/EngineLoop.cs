// Stand-in for the engine's player loop: steps frames, calling Start, Update and coroutines.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class EngineLoop
    {
        private static List<MonoBehaviour> s_Scripts = new List<MonoBehaviour>();
        private static List<Coroutine> s_Coroutines = new List<Coroutine>();

        public static bool Quit { get; set; }

        internal static void Add(MonoBehaviour script)
        {
            s_Scripts.Add(script);
        }

        internal static void Remove(MonoBehaviour script)
        {
            s_Scripts.Remove(script);
            s_Coroutines.RemoveAll(c => c.m_Owner == script);
        }

        internal static void AddCoroutine(Coroutine coroutine)
        {
            s_Coroutines.Add(coroutine);
        }

        /// <summary>
        /// A null name stops all of the owner's coroutines.
        /// </summary>
        internal static void StopCoroutines(MonoBehaviour owner, string methodName)
        {
            foreach (Coroutine coroutine in s_Coroutines)
            {
                if (coroutine.m_Owner == owner && (methodName == null || coroutine.m_MethodName == methodName))
                {
                    coroutine.m_bDone = true;
                }
            }
        }

        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Input.NextFrame();
            ++Time.frameCount;
            foreach (MonoBehaviour script in s_Scripts.ToArray())
            {
                if (Runs(script) && !script.m_bStarted)
                {
                    script.m_bStarted = true;
                    script.CallMessage("Start");
                }
            }
            foreach (MonoBehaviour script in s_Scripts.ToArray())
            {
                if (Runs(script) && script.m_bStarted)
                {
                    script.CallMessage("Update");
                }
            }
            foreach (MonoBehaviour script in s_Scripts.ToArray())
            {
                if (Runs(script) && script.m_bStarted)
                {
                    script.CallMessage("LateUpdate");
                }
            }
            // Coroutines step after LateUpdate here, while Unity resumes those waiting on null or
            // WaitForSeconds after Update and before LateUpdate.
            foreach (Coroutine coroutine in s_Coroutines.ToArray())
            {
                // A coroutine whose owner is disabled or inactive only pauses here and goes on
                // when it runs again, while Unity keeps it running when the script is disabled and
                // stops it when the object is deactivated.
                if (Runs(coroutine.m_Owner))
                {
                    coroutine.Step();
                }
            }
            s_Coroutines.RemoveAll(c => c.m_bDone);
        }

        /// <summary>
        /// Steps frames of the given length until Quit is set or the count runs out (0: no end).
        /// </summary>
        public static void Run(float deltaTime, int frames)
        {
            for (int i = 0; !Quit && (frames == 0 || i < frames); ++i)
            {
                Step(deltaTime);
                System.Threading.Thread.Sleep((int)(deltaTime * 1000));
            }
            foreach (MonoBehaviour script in s_Scripts.ToArray())
            {
                script.CallMessage("OnApplicationQuit");
            }
        }

        /// <summary>
        /// The live, active scripts of the type, in an array of that type.
        /// </summary>
        internal static Object[] FindObjectsOfType(System.Type type)
        {
            // Only awoken scripts are found here, so asking for a type that is not a
            // MonoBehaviour, such as Camera, gives an empty array, unlike Unity, which finds any
            // loaded object of the type.
            List<MonoBehaviour> found = s_Scripts.FindAll(script => type.IsInstanceOfType(script) && !script.m_bDestroyed && script.gameObject.activeInHierarchy);
            Object[] result = (Object[])System.Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; ++i)
            {
                result[i] = found[i];
            }
            return result;
        }

        private static bool Runs(MonoBehaviour script)
        {
            return !script.m_bDestroyed && script.enabled && script.gameObject.activeInHierarchy;
        }
    }
}
