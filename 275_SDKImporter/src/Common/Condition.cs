using System;

namespace SDKImporter.Common
{
    /// <summary>
    /// Checks a condition the code relies on; a false one stops the work with its message.
    /// </summary>
    static class Condition
    {
        public static void Check(bool condition, string message)
        {
            if (!condition)
                throw new InvalidOperationException(message);
        }
    }
}
