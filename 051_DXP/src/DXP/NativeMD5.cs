using System.Security.Cryptography;

namespace DXP
{
    /// <summary>
    /// MD5 digest of a byte array (16 bytes), by the system's crypto provider.
    /// </summary>
    public static class NativeMD5
    {
        public static byte[] GetHash(byte[] input)
        {
            using (MD5 md5 = MD5.Create())
            {
                return md5.ComputeHash(input);
            }
        }
    }
}
