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
    }
}
