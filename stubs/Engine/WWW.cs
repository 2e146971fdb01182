// Stand-in for the engine's UnityEngine.WWW: an HTTP GET through .NET's HttpClient, polled for isDone.
using System;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        private static readonly HttpClient s_Client = new HttpClient(new HttpClientHandler { UseProxy = false });
        private readonly CancellationTokenSource m_Cancel = new CancellationTokenSource();
        private volatile bool m_bDone;
        private byte[] m_Bytes = new byte[0];
        private string m_Error;

        public WWW(string url)
        {
            Task.Run(() => Fetch(url));
        }

        public bool isDone
        {
            get { return m_bDone; }
        }

        public byte[] bytes
        {
            get { return m_Bytes; }
        }

        public string text
        {
            get { return Encoding.UTF8.GetString(m_Bytes); }
        }

        /// <summary>
        /// Null unless the request failed.
        /// </summary>
        public string error
        {
            get { return m_Error; }
        }

        private async Task Fetch(string url)
        {
            try
            {
                using (HttpResponseMessage response = await s_Client.GetAsync(url, m_Cancel.Token))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        m_Bytes = await response.Content.ReadAsByteArrayAsync();
                    }
                    else
                    {
                        m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception ex)
            {
                m_Error = ex.Message;
            }
            m_bDone = true;
        }

        public void Dispose()
        {
            m_Cancel.Cancel();
        }
    }
}
