using Melnotro.BOM.Validation;

namespace Melnotro.ActiveBOM.Validation;

/// <summary>
/// The settings of one check: the level it reports at (none: switched off), and whether that is
/// the check's default level (the options do not name the check).
/// </summary>
public sealed class BomCheckSettings : IBomCheckSettings
{
    public BomCheckSettings(IssueLevel? level, bool isDefault)
    {
        Level = level;
        IsDefault = isDefault;
    }

    public IssueLevel? Level { get; }

    public bool IsDefault { get; }

    /// <summary>
    /// A check reporting at the Report level.
    /// </summary>
    public static BomCheckSettings Report { get; } = With(IssueLevel.Report);

    public static BomCheckSettings With(IssueLevel? level) => new BomCheckSettings(level, false);
}
