using Melnotro.ActiveBOM.Options;
using Melnotro.BOM.Validation;

namespace Melnotro.ActiveBOM.Validation;

/// <summary>
/// The level of each check by its id, as the check options give them (a check turned off has
/// none); a check the options do not name reports at its default level. Each change of a level
/// is announced (Changed); the levels are given back in the options' form (AsEngineOptions).
/// </summary>
public sealed class BomValidationSettingsStorage : IBomValidationSettings
{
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

    public event EventHandler Changed;

    public IEnumerable<Tuple<string, IssueLevel?>> AsEngineOptions =>
        levels.Select(pair => Tuple.Create(pair.Key, pair.Value)).ToList();

    public void Set(string checkId, IBomCheckSettings settings)
    {
        if (levels.TryGetValue(checkId, out var level) && level == settings.Level)
            return;
        levels[checkId] = settings.Level;
        Changed?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Every check back at its default level.
    /// </summary>
    public void Clear()
    {
        if (levels.Count == 0)
            return;
        levels.Clear();
        Changed?.Invoke(this, EventArgs.Empty);
    }

    public void AssignFrom(IBomCheckOptions options) => AssignFrom(new BomValidationSettingsStorage(options), out _);

    /// <summary>
    /// Takes the other storage's levels; changed tells whether any level differed.
    /// </summary>
    public void AssignFrom(BomValidationSettingsStorage source, out bool changed)
    {
        changed = levels.Count != source.levels.Count
            || levels.Any(pair => !source.levels.TryGetValue(pair.Key, out var level) || level != pair.Value);
        if (!changed)
            return;
        levels.Clear();
        foreach (var pair in source.levels)
            levels[pair.Key] = pair.Value;
        Changed?.Invoke(this, EventArgs.Empty);
    }

    public bool TryGetSettingsFor(string checkId, out IBomCheckSettings settings)
    {
        settings = levels.TryGetValue(checkId, out var level) ? new BomCheckSettings(level, false) : null;
        return settings != null;
    }

    public IBomCheckSettings GetSettings(IBomCheck check)
    {
        return TryGetSettingsFor(check.Id, out var settings) ? settings : new BomCheckSettings(check.DefaultLevel, true);
    }
}
