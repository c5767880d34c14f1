/*
 * Turns Add into Remove and Remove into Add; any other enum value throws NotImplementedException,
 * carrying the parameter name as its message.
 */
using System;

namespace Melnotro.Infrastructure.Commands.Types
{
    internal static class AddOrRemoveOperationHelper
    {
        internal static AddOrRemoveOperation Invert(this AddOrRemoveOperation operation)
        {
            switch (operation)
            {
                case AddOrRemoveOperation.Add:
                    return AddOrRemoveOperation.Remove;

                case AddOrRemoveOperation.Remove:
                    return AddOrRemoveOperation.Add;

                default:
                    throw new NotImplementedException(nameof(operation));
            }
        }
    }
}
