// Stand-in for the engine's UnityEngine.Animation: plays its clips' states in time; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : MonoBehaviour
    {
        private Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
        private AnimationClip m_Clip;
        private AnimationState m_Playing;

        public AnimationClip clip
        {
            get { return m_Clip; }
            set
            {
                m_Clip = value;
                if (value != null && !m_States.ContainsKey(value.name))
                {
                    AddClip(value, value.name);
                }
            }
        }

        public bool isPlaying
        {
            get { return m_Playing != null; }
        }

        public AnimationState this[string name]
        {
            get
            {
                AnimationState state;
                m_States.TryGetValue(name, out state);
                return state;
            }
        }

        public void AddClip(AnimationClip newClip, string newName)
        {
            m_States[newName] = new AnimationState { clip = newClip, wrapMode = newClip.wrapMode };
        }

        public void RemoveClip(string clipName)
        {
            m_States.Remove(clipName);
        }

        public bool Play()
        {
            return m_Clip != null && Play(m_Clip.name);
        }

        public bool Play(string animation)
        {
            m_Playing = this[animation];
            return m_Playing != null;
        }

        public void Stop()
        {
            if (m_Playing != null)
            {
                m_Playing.time = 0;
                m_Playing = null;
            }
        }

        /// <summary>
        /// Only the state's time moves here: no curves are sampled, so nothing on the object
        /// changes, unlike Unity, where a playing clip drives its animated properties.
        /// </summary>
        void Update()
        {
            if (m_Playing == null)
            {
                return;
            }
            m_Playing.time += m_Playing.speed * Time.deltaTime;
            if (m_Playing.time >= m_Playing.length && m_Playing.wrapMode != WrapMode.Loop && m_Playing.speed > 0)
            {
                Stop();
            }
        }
    }

    public class AnimationState
    {
        public AnimationClip clip;
        public float time;
        public float speed = 1.0f;
        public WrapMode wrapMode;

        public float length
        {
            get { return clip.length; }
        }
    }

    public class AnimationClip : Object
    {
        public float length;
        public WrapMode wrapMode;
    }

    public enum WrapMode
    {
        Once = 1,
        Loop = 2,
    }
}
