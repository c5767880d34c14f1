using System;
using System.Collections.Generic;
using Melnotro.Vcs.Git.Contracts;

namespace Melnotro.Vcs.Git.Implementation.Stage;

/// <summary>
/// Used to preserve some state files before making Git stage operation
/// and restore them after the operation
/// </summary>
internal interface IStageStateContainer : IDisposable
{
    /// <summary>
    /// Save state into internal storage for future restoration
    /// </summary>
    IStageStateContainer Preserve(NGitFileStatus status, ICollection<string> files);

    /// <summary>
    /// Reset internal state without restoring files
    /// </summary>
    void Reset();

    /// <summary>
    /// Restores previously saved state
    /// </summary>
    void Restore();
}
