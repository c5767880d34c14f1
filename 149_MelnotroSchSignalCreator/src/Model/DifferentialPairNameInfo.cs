using System.Diagnostics.CodeAnalysis;
using Melnotro.Sch.Base.Utils.Strings;
using Melnotro.Sch.SignalCreator.Project;

namespace Melnotro.Sch.SignalCreator.Model;

/// <summary>
/// Right now this structure stores only names for legacy differential pairs.
/// In future it might be extended for physical differential pairs.
/// </summary>
[SuppressMessage("Microsoft.Naming", "CA1716",
                 Justification = "Cannot change the interface.")]
public struct DifferentialPairNameInfo
{
    public string Name { get; }

    public string DiffPairSuffix { get; }

    public DifferentialPairNameInfo(string name, string diffPairSuffix)
    {
        Name = name;
        DiffPairSuffix = diffPairSuffix;
    }

    /// <summary>
    /// Both fields are empty strings here. A default instance holds null strings instead, so it is
    /// not the same as Empty.
    /// </summary>
    public static DifferentialPairNameInfo Empty { get; } =
        new(string.Empty, string.Empty);
}
