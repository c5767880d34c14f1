using System.Security.Cryptography;
using System.Text;

namespace Melnotro.Infrastructure.Cryptography
{
    /// <summary>
    /// MD5 of a text, as parts 012 (BOM hashes) and 120 (machine id) use it.
    /// </summary>
    public static class NativeMd5
    {
        /// <summary>
        /// Hashes the UTF-8 bytes of the text and gives the 16-byte digest as 32 upper-case hex digits.
        /// </summary>
        public static string GetHash(string input)
        {
            using (var md5 = MD5.Create())
            {
                var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(input));
                var sb = new StringBuilder(hash.Length * 2);
                foreach (var b in hash)
                {
                    sb.Append(b.ToString("X2"));
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// The 16-byte MD5 digest of the bytes.
        /// </summary>
        public static byte[] GetHash(byte[] input)
        {
            using (var md5 = MD5.Create())
            {
                return md5.ComputeHash(input);
            }
        }
    }
}
