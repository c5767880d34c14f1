using System;
using System.IO;

namespace Melnotro.Dxp.Classes
{
    /// <summary>
    /// Checks a value entered on an options page before the page is applied: a value that fails
    /// its check is reported to the user by its caption and the page is not applied.
    /// </summary>
    public static class OptionsChecker
    {
        public static bool Check(string caption, string value, Func<string, bool> check)
        {
            if (check(value))
                return true;
            DXP.Utils.ShowWarning($"Invalid {caption}: \"{value}\"", caption);
            return false;
        }

        /// <summary>A full path whose name and folders hold only characters a path may hold.</summary>
        public static bool CheckFilePathName(string value)
        {
            if (string.IsNullOrWhiteSpace(value) || value.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
                return false;
            try
            {
                return Path.IsPathRooted(value) && Path.GetFileName(value).IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
    }
}
