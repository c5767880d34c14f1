using System;
using LibGit2Sharp.Handlers;

namespace Melnotro.Vcs.Git.Implementation.LibGit2;

/// <summary>
/// Bitwise sum of allowed user actions during progress operation (fetching, pushing, etc)
/// </summary>
[Flags]
public enum AccessRight
{
    /// <summary>
    /// Values are distinct powers of two so rights combine with bitwise OR.
    /// </summary>
    Read = 1,
    Update = 2,
    Create = 4,
    Delete = 8,
    /// <summary>
    /// All equals 15, every right set.
    /// </summary>
    All = Read | Update | Create | Delete,
}
