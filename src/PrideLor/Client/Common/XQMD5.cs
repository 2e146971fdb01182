using System.Security.Cryptography;
using System.Text;

namespace PrideLor.Client.Common
{
    public static class XQMD5
    {
        /// <summary>
        /// The MD5 of the string's UTF-8 bytes, as 32 lowercase hex digits.
        /// </summary>
        public static string getMd5Hash(string input)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(input));
                StringBuilder sb = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }
}
