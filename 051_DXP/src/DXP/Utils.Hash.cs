namespace DXP
{
    public static partial class Utils
    {
        /// <summary>
        /// A string's hash as the .NET Framework (64-bit) computes it, the same in every process and
        /// runtime (a string's own GetHashCode may differ from run to run); null gives 0.
        /// </summary>
        public static int GetFxHashCode(string value)
        {
            if (value == null)
            {
                return 0;
            }
            int hash1 = 5381, hash2 = 5381;
            for (int i = 0; i < value.Length; i += 2)
            {
                hash1 = unchecked(((hash1 << 5) + hash1) ^ value[i]);
                if (i + 1 < value.Length)
                {
                    hash2 = unchecked(((hash2 << 5) + hash2) ^ value[i + 1]);
                }
            }
            return unchecked(hash1 + hash2 * 1566083941);
        }
    }
}
