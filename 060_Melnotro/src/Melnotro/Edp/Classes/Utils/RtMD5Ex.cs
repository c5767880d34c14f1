using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Melnotro.Edp.Classes.Utils
{
    /// <summary>
    /// The MD5 digest of a text (its UTF-8 bytes) or of a stream's whole content, as 32 upper-case
    /// hex digits: the keys under which the schematic caches files and compares objects, and the
    /// project's mutex name.
    /// </summary>
    public static class RtMD5Ex
    {
        public static string FullStringMD5Digest(this string text)
        {
            using (var md5 = MD5.Create())
            {
                return ToHex(md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty)));
            }
        }

        /// <summary>
        /// A seekable stream is read from its start and left at its start again.
        /// </summary>
        public static string FullStringMD5Digest(Stream stream)
        {
            if (stream.CanSeek)
            {
                stream.Position = 0;
            }

            using (var md5 = MD5.Create())
            {
                string digest = ToHex(md5.ComputeHash(stream));
                if (stream.CanSeek)
                {
                    stream.Position = 0;
                }

                return digest;
            }
        }

        private static string ToHex(byte[] hash)
        {
            var sb = new StringBuilder(hash.Length * 2);
            foreach (byte b in hash)
            {
                sb.Append(b.ToString("X2"));
            }

            return sb.ToString();
        }
    }
}
