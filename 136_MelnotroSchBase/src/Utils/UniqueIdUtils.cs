namespace Melnotro.Sch.Base.Utils
{
    /// <summary>
    /// The unique ids of a project's documents: eight capitals made from a seed (the document's
    /// path within the project), so a document keeps its id while the project keeps its path,
    /// and the id that follows one when it is taken.
    /// </summary>
    public static class UniqueIdUtils
    {
        private const int UniqueIdLength = 8;

        public static string GenerateUniqueId(this string seed)
        {
            // FNV-1a over the seed's characters, case-insensitively, as paths are.
            ulong hash = 14695981039346656037UL;
            foreach (char c in (seed ?? string.Empty).ToUpperInvariant())
            {
                hash = (hash ^ c) * 1099511628211UL;
            }

            string chars = UniqueIdsConsts.AvailableChars;
            char[] uniqueId = new char[UniqueIdLength];
            for (int i = UniqueIdLength - 1; i >= 0; i--)
            {
                uniqueId[i] = chars[(int)(hash % (ulong)chars.Length)];
                hash /= (ulong)chars.Length;
            }

            return new string(uniqueId);
        }

        /// <summary>
        /// Counts on in the id's letters, the last one first: "AAAAAAAZ" gives "AAAAAABA" and
        /// "ZZZZZZZZ" gives "AAAAAAAA".
        /// </summary>
        public static string GetNextUniqueId(this string uniqueId)
        {
            string chars = UniqueIdsConsts.AvailableChars;
            char[] nextId = uniqueId.ToCharArray();
            for (int i = nextId.Length - 1; i >= 0; i--)
            {
                int index = chars.IndexOf(nextId[i]);
                nextId[i] = chars[(index + 1) % chars.Length];
                if (index + 1 < chars.Length)
                {
                    break;
                }
            }

            return new string(nextId);
        }

        /// <summary>
        /// The GUID-style id of a document (system design and multi-board documents) made from a
        /// seed, as GenerateUniqueId makes the short one: the MD5 of the seed's characters,
        /// case-insensitively, read as a GUID (upper case, no braces).
        /// </summary>
        public static string GenerateDocumentGUID(this string seed)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] hash = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes((seed ?? string.Empty).ToUpperInvariant()));
                return new System.Guid(hash).ToString("D").ToUpperInvariant();
            }
        }

        /// <summary>
        /// The GUID that follows one when it is taken: its 32 hexadecimal digits counted on by one,
        /// the last digit first ("...0F" gives "...10", all F gives all 0).
        /// </summary>
        public static string GetNextDocumentGUID(this string documentGuid)
        {
            char[] digits = System.Guid.Parse(documentGuid).ToString("N").ToUpperInvariant().ToCharArray();
            const string hex = "0123456789ABCDEF";
            for (int i = digits.Length - 1; i >= 0; i--)
            {
                int index = hex.IndexOf(digits[i]);
                digits[i] = hex[(index + 1) % hex.Length];
                if (index + 1 < hex.Length)
                {
                    break;
                }
            }

            return System.Guid.ParseExact(new string(digits), "N").ToString("D").ToUpperInvariant();
        }
    }
}
