/*
 * Reads one data file's bytes, looking first in the static data folder and then in the inner one,
 * and keeps them in TxtBytes until released.
 */
using System.Collections;
using System.IO;

namespace PrideLor.Client.Loader
{
    public class TxtLoader
    {
        private string m_strStaDataDir;
        private string m_strInStaDataDir;
        private string m_strFileName;

        public byte[] TxtBytes { get; private set; }

        public TxtLoader(string staDataDir, string staDataWWWDir, string inStaDataDir, string inStaDataWWWDir, string netStaDataDir, string fileName)
        {
            m_strStaDataDir = staDataDir;
            m_strInStaDataDir = inStaDataDir;
            m_strFileName = fileName;
        }

        public IEnumerator LoadTxtConfig()
        {
            // Paths are built by plain concatenation, so each folder argument needs its trailing
            // separator. For example, folder "Data/" and name "a.txt" give "Data/a.txt". TxtBytes
            // ends up null when neither file exists.
            string path = m_strStaDataDir + m_strFileName;
            if (!File.Exists(path))
            {
                path = m_strInStaDataDir + m_strFileName;
            }
            TxtBytes = File.Exists(path) ? File.ReadAllBytes(path) : null;
            yield break;
        }

        public void ReleaseTxtLoader()
        {
            // Drops the reference to the bytes. TxtBytes stays null until LoadTxtConfig is stepped
            // again.
            TxtBytes = null;
        }
    }
}
