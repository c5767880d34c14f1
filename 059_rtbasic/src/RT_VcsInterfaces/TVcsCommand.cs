using System;
using System.Runtime.InteropServices;

namespace RT_VcsInterfaces
{
    /// <summary>
    /// Version-control commands a provider may support; vcsLast closes the range.
    /// </summary>
    public enum TVcsCommand : byte
    {
        vcsCheckIn,
        vcsCheckOut,
        vcsCommit,
        vcsUpdate,
        vcsGetRevision,
        vcsGetLatestVersion,
        vcsRefresh,
        vcsCleanup,
        vcsPush,
        vcsRenameItem,
        vcsCommandRemove,
        vcsRemoveItemFromTrunk,
        vcsTestConnection,
        vcsLast,
    }
}
