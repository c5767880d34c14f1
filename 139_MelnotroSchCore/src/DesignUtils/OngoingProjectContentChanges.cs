using System.Collections.Generic;
using Melnotro.Sch.Core.Design;

namespace Melnotro.Sch.Core.DesignUtils;

/// <summary>
/// Holder for internal changes within a Project (i.e. Managed Sheet Symbol updates),
/// caused by related Sheet change(s) or internal ProjectEditor operation.
/// </summary>
public readonly struct OngoingProjectContentChanges
{
    /// <summary>
    /// Each entry pairs a key with its update info; keys are strings and any ordering comes from
    /// the producing enumerable.
    /// </summary>
    public IEnumerable<KeyValuePair<string, ManagedSheetSymbolUpdateInfo>> ManagedSheetSymbolsUpdates { get; init; }
    public IEnumerable<KeyValuePair<string,ReuseBlockUpdateInfo>> ReuseBlocksUpdates { get; init; }
    /// <summary>
    /// Only identifiers are listed for dissolves, with no further info.
    /// </summary>
    public IEnumerable<string> ReuseBlocksDissolves { get; init; }
}
