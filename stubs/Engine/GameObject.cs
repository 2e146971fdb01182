// Stand-in for the engine's UnityEngine.GameObject: a named object holding its components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal List<Component> m_Components = new List<Component>();
        private bool m_bActiveSelf = true;
        internal bool m_bAsset;
        private static List<GameObject> s_Objects = new List<GameObject>();

        public GameObject()
            : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            Transform transform = new Transform();
            transform.m_GameObject = this;
            m_Components.Add(transform);
            s_Objects.Add(this);
        }

        /// <summary>
        /// An active object by name, or by path from a root object ("Root/Child").
        /// </summary>
        public static GameObject Find(string name)
        {
            string[] parts = name.TrimStart('/').Split(new char[] { '/' }, 2);
            foreach (GameObject obj in s_Objects)
            {
                if (obj.name != parts[0] || !obj.activeInHierarchy || (name.Contains("/") && obj.transform.parent != null))
                {
                    continue;
                }
                if (parts.Length == 1)
                {
                    return obj;
                }
                Transform child = obj.transform.Find(parts[1]);
                if (child != null && child.gameObject.activeInHierarchy)
                {
                    return child.gameObject;
                }
            }
            return null;
        }

        public Transform transform
        {
            get { return (Transform)m_Components[0]; }
        }

        public int layer { get; set; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return m_bActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                Transform parent = transform.parent;
                return m_bActiveSelf && !m_bAsset && (parent == null || parent.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            if (m_bActiveSelf == value)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            m_bActiveSelf = value;
            if (wasActive != activeInHierarchy)
            {
                ActiveChanged(value);
            }
        }

        internal void SetActiveSelf(bool value)
        {
            m_bActiveSelf = value;
        }

        internal void ActiveChanged(bool active)
        {
            foreach (Component component in m_Components.ToArray())
            {
                MonoBehaviour script = component as MonoBehaviour;
                if (script == null || script.m_bDestroyed)
                {
                    continue;
                }
                if (active && !script.m_bAwoken)
                {
                    script.Awaken();
                }
                else if (script.enabled)
                {
                    script.CallMessage(active ? "OnEnable" : "OnDisable");
                }
            }
            foreach (Transform child in transform.m_Children.ToArray())
            {
                if (child.gameObject.m_bActiveSelf)
                {
                    child.gameObject.ActiveChanged(active);
                }
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.m_GameObject = this;
            m_Components.Add(component);
            if (component is MonoBehaviour && activeInHierarchy)
            {
                ((MonoBehaviour)component).Awaken();
            }
            return component;
        }

        internal void RemoveComponent(Component component)
        {
            m_Components.Remove(component);
        }

        public T GetComponent<T>() where T : class
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component component in m_Components)
            {
                if (type.IsInstanceOfType(component) && !component.m_bDestroyed)
                {
                    return component;
                }
            }
            return null;
        }

        /// <summary>
        /// Calls the named method on every script of this object that has it.
        /// </summary>
        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null);
        }

        /// <summary>
        /// Scripts get the message even when this object is inactive, while Unity sends no messages
        /// to inactive objects.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in m_Components.ToArray())
            {
                MonoBehaviour script = component as MonoBehaviour;
                if (script != null && !script.CallMessage(methodName, value))
                {
                    script.CallMessage(methodName);
                }
            }
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            SendMessage(methodName);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            SendMessage(methodName, value);
        }

        public T[] GetComponentsInChildren<T>() where T : class
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class
        {
            List<T> found = new List<T>();
            if (includeInactive || activeInHierarchy)
            {
                foreach (Component component in m_Components)
                {
                    if (component is T && !component.m_bDestroyed)
                    {
                        found.Add((T)(object)component);
                    }
                }
                foreach (Transform child in transform.m_Children)
                {
                    found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
                }
            }
            return found.ToArray();
        }

        internal override void DestroyNow()
        {
            if (m_bDestroyed)
            {
                return;
            }
            foreach (Transform child in transform.m_Children.ToArray())
            {
                child.gameObject.DestroyNow();
            }
            for (int i = m_Components.Count - 1; i > 0; --i)
            {
                m_Components[i].DestroyNow();
            }
            transform.parent = null;
            s_Objects.Remove(this);
            base.DestroyNow();
        }
    }
}
