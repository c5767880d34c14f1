/*
 * Adds an indexed read that reports an out-of-range index as an ImporterException for invalid file
 * syntax.
 */
using System.Collections.Generic;
using SDKImporter.Common;

namespace KiCadLib.SCH
{
    internal static class ListExtensions
    {
        public static T SecureGetAt<T>(this IList<T> list, int index)
        {
            // Only index >= Count throws; for example, index 3 on a three-item list throws.
            if (index < list.Count)
            {
                return list[index];
            }
            else
            {
                throw new ImporterException("Invalid file syntax");
            }
        }
    }
}
