using System;

namespace PDNAnalyzer.Contracts.DataModel.Enums;

/// <summary>Probe is measures difference between two named points.</summary>
public enum ProbeKind
{
    /// <summary>
    /// Single is the default value; Diff compares two points, per the type comment.
    /// </summary>
    Single,
    Diff
}
