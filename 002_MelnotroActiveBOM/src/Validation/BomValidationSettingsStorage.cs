using Melnotro.ActiveBOM.Options;
using Melnotro.BOM.Validation;

namespace Melnotro.ActiveBOM.Validation;

/// <summary>
/// The level of each check by its id, as the check options give them (a check turned off has
/// none); a check the options do not name reports at its default level.
/// </summary>
public sealed class BomValidationSettingsStorage : IBomValidationSettings
{
    private sealed class CheckSettings : IBomCheckSettings
    {
        public CheckSettings(IssueLevel? level)
        {
            Level = level;
        }

        public IssueLevel? Level { get; }
    }

    private readonly Dictionary<string, IssueLevel?> levels = new(StringComparer.OrdinalIgnoreCase);

    public BomValidationSettingsStorage()
    {
    }

    public BomValidationSettingsStorage(IBomCheckOptions options)
    {
        if (options == null)
            return;
        foreach (var option in options)
            levels[option.Item1] = option.Item2;
    }

    public bool TryGetSettingsFor(string checkId, out IBomCheckSettings settings)
    {
        settings = levels.TryGetValue(checkId, out var level) ? new CheckSettings(level) : null;
        return settings != null;
    }

    public IBomCheckSettings GetSettings(IBomCheck check)
    {
        return TryGetSettingsFor(check.Id, out var settings) ? settings : new CheckSettings(check.DefaultLevel);
    }
}
