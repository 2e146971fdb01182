// Stand-in for the engine's UnityEngine.Component and Behaviour: a part of a GameObject.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject
        {
            get { return m_GameObject; }
        }

        public Transform transform
        {
            get { return m_GameObject.transform; }
        }

        public override string name
        {
            get { return m_GameObject.name; }
            set { m_GameObject.name = value; }
        }

        public Animation animation
        {
            get { return m_GameObject.GetComponent<Animation>(); }
        }

        public Camera camera
        {
            get { return m_GameObject.GetComponent<Camera>(); }
        }

        public Collider collider
        {
            get { return m_GameObject.GetComponent<Collider>(); }
        }

        public T GetComponent<T>() where T : class
        {
            return m_GameObject.GetComponent<T>();
        }

        public void SendMessage(string methodName)
        {
            m_GameObject.SendMessage(methodName);
        }

        public void SendMessage(string methodName, object value)
        {
            m_GameObject.SendMessage(methodName, value);
        }

        /// <summary>
        /// The options are ignored here, so a message that no script takes never logs an error,
        /// while Unity logs one under the default RequireReceiver.
        /// </summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            m_GameObject.SendMessage(methodName, value);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            m_GameObject.SendMessage(methodName);
        }

        public T[] GetComponentsInChildren<T>() where T : class
        {
            return m_GameObject.GetComponentsInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class
        {
            return m_GameObject.GetComponentsInChildren<T>(includeInactive);
        }

        internal override void DestroyNow()
        {
            if (m_GameObject != null)
            {
                m_GameObject.RemoveComponent(this);
            }
            base.DestroyNow();
        }
    }

    public class Behaviour : Component
    {
        private bool m_bEnabled = true;

        public bool enabled
        {
            get { return m_bEnabled; }
            set
            {
                if (m_bEnabled == value)
                {
                    return;
                }
                m_bEnabled = value;
                if (m_GameObject != null && m_GameObject.activeInHierarchy && this is MonoBehaviour)
                {
                    ((MonoBehaviour)this).CallMessage(value ? "OnEnable" : "OnDisable");
                }
            }
        }
    }
}
