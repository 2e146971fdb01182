using System.Text;

namespace PrideLor.Client.Common
{
    /// <summary>
    /// Helpers shared across the client.
    /// </summary>
    public static class CommonFunc
    {
        /// <summary>
        /// The encoding of the client's text files.
        /// </summary>
        public static Encoding GetCharsetEncoding()
        {
            return Encoding.UTF8;
        }
    }
}
