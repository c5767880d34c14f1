/*
 * Makes upper-case GUID strings and trims the first four characters from unique ids.
 */
using System;

namespace ExportProject.Utils
{
    public static class IdUtils
    {
        public static string GenerateId()
        {
            return Guid.NewGuid().ToString().ToUpper();
        }

        public static string ParseUniqueId(string uniqueId)
        {
            // A null id returns null. An id shorter than four characters makes Substring throw
            // ArgumentOutOfRangeException.
            return uniqueId?.Substring(4);
        }
    }
}
