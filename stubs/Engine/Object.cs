// Stand-in for the engine's UnityEngine.Object: names, destruction and the engine's null test.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private string m_Name = string.Empty;
        internal bool m_bDestroyed;

        public HideFlags hideFlags { get; set; }

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// The object is destroyed at once here, while Unity waits until the end of the current
        /// frame, so here it compares equal to null on the next line.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj != null)
            {
                obj.DestroyNow();
            }
        }

        public static void DestroyObject(Object obj)
        {
            Destroy(obj);
        }

        public static Object Instantiate(Object original)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            GameObject copy = Prefab.Clone(source);
            copy.name = source.name + "(Clone)";
            if (copy.activeInHierarchy)
            {
                copy.ActiveChanged(true);
            }
            if (original is GameObject)
            {
                return copy;
            }
            return copy.GetComponent(original.GetType());
        }

        public static Object[] FindObjectsOfType(System.Type type)
        {
            return EngineLoop.FindObjectsOfType(type);
        }

        /// <summary>
        /// Does nothing here, while Unity marks the object to survive scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj)
        {
        }

        internal virtual void DestroyNow()
        {
            m_bDestroyed = true;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.m_bDestroyed;
            bool bNull = ReferenceEquals(b, null) || b.m_bDestroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object obj)
        {
            return obj != null;
        }

        /// <summary>
        /// A destroyed object does not equal null here, while Unity's Equals treats it as null, as
        /// the == operator below does.
        /// </summary>
        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
