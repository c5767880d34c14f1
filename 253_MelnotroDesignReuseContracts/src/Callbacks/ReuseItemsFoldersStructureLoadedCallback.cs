/*
 * Delegate that reports a loaded folder tree and its life-cycle states, with a success flag and
 * error text.
 */
using Melnotro.DesignReuse.Contracts.Interfaces.Models;
using System.Collections.Generic;

namespace Melnotro.DesignReuse.Contracts.Callbacks
{
    public delegate void ReuseItemsFoldersStructureLoadedCallback(
        IEnumerable<IReuseItemsFolder> folderList, IEnumerable<ILifeCycleState> lifeCycleStateList, bool isSuccess, string errorMessage);
}
