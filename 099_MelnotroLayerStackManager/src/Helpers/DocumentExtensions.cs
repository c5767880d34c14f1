/*
 * Picks the stack used in single-layer mode: the first stack after the default ones, or the last
 * stack when no other stack follows them.
 */
using System;
using System.Linq;
using Melnotro.ExtensibleLibraries.Abstractions;
using Melnotro.LayerStackManager.Implementation.DataModel;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Helpers
{
    public static class DocumentExtensions
    {
        public const int NumberOfDefaultStacks = 1;

        public static Guid? GetFirstStackIdForSingleLayerMode(this IStackup stackup)
        {
            if (stackup == null)
            {
                return null;
            }

            ILayerStackData firstStack = (ILayerStackData)stackup.Stacks.Skip(NumberOfDefaultStacks).FirstOrDefault();
            if (firstStack != null)
            {
                return firstStack.Id;
            }
            else
            {
                // With stacks [default, A] the result is A's id; with only [default] it is the
                // default stack's id; with no stacks it is null.
                return stackup.Stacks.LastOrDefault()?.Id;
            }

        }
    }
}
