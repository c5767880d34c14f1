/*
 * Delegate that delivers loaded where-used records together with a success flag and error message.
 */
using Melnotro.WhereUsed.Interfaces;
using System.Collections.Generic;

namespace Melnotro.DesignReuse.Contracts.Callbacks
{
    public delegate void WhereUsedDataLoadedCallback(
        IEnumerable<IWhereUsedData> data, bool isSuccess, string errorMessage);
}
