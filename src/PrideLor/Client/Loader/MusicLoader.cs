using System.Collections;
using UnityEngine;

namespace PrideLor.Client.Loader
{
    /// <summary>
    /// One piece of music by name, from Resources/Music; music that is not there loads as null.
    /// </summary>
    public class MusicLoader
    {
        private string m_strName;
        private AudioClip m_AudioClip;

        public MusicLoader(string strName, string strExtension, AudioType audioType)
        {
            m_strName = strName;
        }

        public AudioClip audioClip
        {
            get { return m_AudioClip; }
        }

        public IEnumerator LoadMusicSync(bool isStream)
        {
            if (Resources.Load("Music/" + m_strName) != null)
            {
                m_AudioClip = new AudioClip();
                m_AudioClip.name = m_strName;
            }
            yield break;
        }

        public void Realease()
        {
            m_AudioClip = null;
        }
    }
}
