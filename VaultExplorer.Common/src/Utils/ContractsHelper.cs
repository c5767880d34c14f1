/*
 * Throws the standard argument exceptions, carrying the parameter's name, when a required argument
 * is null or an empty string.
 */
using System;

namespace VaultExplorer.Common.Utils
{
    /// <summary>
    /// Argument checks of the vault explorer's public methods.
    /// </summary>
    public static class ContractsHelper
    {
        public static void RequiresNotNullArgument(object argument, string name)
        {
            if (argument == null)
            {
                throw new ArgumentNullException(name);
            }
        }

        public static void RequiresNonEmptyArgument(string argument, string name)
        {
            // Both null and an empty string fail here, but whitespace-only text passes.
            if (string.IsNullOrEmpty(argument))
            {
                throw new ArgumentException("The argument is empty.", name);
            }
        }
    }
}
