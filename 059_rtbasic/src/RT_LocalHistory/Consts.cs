namespace RT_LocalHistory
{
    /// <summary>
    /// A collection of string literals related to Local History.
    /// </summary>
    public class Consts
    {
        /// <summary>
        /// Local History files are *.Zip type file.
        /// </summary>
        public const string cLocalHistoryFileExt = ".Zip";
    }
}
