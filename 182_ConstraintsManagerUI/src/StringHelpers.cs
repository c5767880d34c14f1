using System.Collections.Generic;

namespace ConstraintsManager.UI
{
    /// <summary>
    /// Names made unique among names already taken.
    /// </summary>
    public static class StringHelpers
    {
        /// <summary>
        /// The base name when it is free, else the format (base name, number) with the first
        /// number from 1 that gives a free name (by default name_number).
        /// </summary>
        public static string GenerateUniqueName(this string baseName, ISet<string> existingNames, string format = "{0}_{1}")
        {
            if (!existingNames.Contains(baseName))
            {
                return baseName;
            }

            var number = 1;
            string name;
            while (existingNames.Contains(name = string.Format(format, baseName, number)))
            {
                number++;
            }

            return name;
        }
    }
}
