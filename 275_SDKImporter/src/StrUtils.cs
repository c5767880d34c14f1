namespace SDKImporter
{
    static class StrUtils
    {
        /// <summary>
        /// Texts compared ignoring case (two nulls are the same).
        /// </summary>
        public static bool SameText(string str1, string str2)
        {
            return Common.Utils.SameText(str1, str2);
        }
    }
}
