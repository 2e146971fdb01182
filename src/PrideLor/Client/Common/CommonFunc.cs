using System;

namespace PrideLor.Client.Common
{
    public static class CommonFunc
    {
        /// <summary>
        /// Server times are seconds since 1970-01-01 UTC; the result stays in UTC.
        /// </summary>
        public static DateTime ConvertSecondToDateTime(uint nSeconds)
        {
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(nSeconds);
        }
    }
}
