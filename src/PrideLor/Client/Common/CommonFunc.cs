using System;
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

        /// <summary>
        /// Server times are seconds since 1970-01-01 UTC; the result stays in UTC.
        /// </summary>
        public static DateTime ConvertSecondToDateTime(uint nSeconds)
        {
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(nSeconds);
        }
    }
}
