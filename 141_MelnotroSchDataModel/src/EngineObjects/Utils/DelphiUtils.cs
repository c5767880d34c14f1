using System;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils
{
    /// <summary>
    /// Parses true/false text the same way the older tool did.
    /// </summary>
    public static class DelphiUtils
    {
        // This function mimics Delphi StrToBool, which accepts:
        // any non zero integer as a valid bool, or
        // the strings 'True' or 'False' case insensitively
        // anything else is treated as false.
        public static bool StrToBool(string str)
        {
            // try converting it to an integer
            if (Int32.TryParse(str, out var result))
            {
                // Any value that parses as an integer, including a negative one, is true unless it
                // is 0. For example, "-1" gives true.
                return result != 0;
            }
            // otherwise it has to be true or false
            return "true".Equals(str, StringComparison.OrdinalIgnoreCase);
        }
    }
}
