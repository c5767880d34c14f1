using System;
using System.Collections.Generic;
using System.Linq;
using ConstraintsManager.Contracts.Repositories.Parts;
using Melnotro.Data.Dimensional;
using RT_PCB;

namespace ConstraintsManager.Module.Repositories.Parts;

/// <summary>
/// The editor's display settings: the unit system values are shown in (metric "mm" or imperial
/// "mil"; the process-wide DimPreferences follow it), whether default values and only custom
/// values are shown, and the board's own unit system (metric or imperial, from the source board).
/// </summary>
public class SettingsRepository : ISettingsRepository
{
    /// <summary>The unit systems the editor offers, in menu order, with their designators.</summary>
    private static readonly (UnitSystem System, string Designator)[] UnitSystems =
    {
        (UnitSystem.Metric, "mm"),
        (UnitSystem.Imperial, "mil")
    };

    private readonly Lazy<IDataProviderRepository> dataProvider;
    private UnitSystem currentUnitSystem = UnitSystem.Imperial;
    private bool showDefaultValues = true;
    private bool showOnlyObjectsCustomValues;

    public SettingsRepository(Lazy<IDataProviderRepository> dataProvider = null)
    {
        this.dataProvider = dataProvider;
    }

    public string GetUnitSystemDesignator() => GetUnitDesignator(currentUnitSystem);

    public string GetUnitDesignator(UnitSystem? unitSystem)
    {
        var system = unitSystem ?? currentUnitSystem;
        return UnitSystems.FirstOrDefault(entry => entry.System == system).Designator ?? UnitSystems[0].Designator;
    }

    public string GetUnitDesignatorByIndex(int index) =>
        index >= 0 && index < UnitSystems.Length ? UnitSystems[index].Designator : null;

    /// <summary>Each offered designator with whether it is the current one.</summary>
    public IReadOnlyDictionary<string, object> GetMeasurementUnitsStates() =>
        UnitSystems.ToDictionary(entry => entry.Designator, entry => (object)(entry.System == currentUnitSystem));

    public UnitSystem GetCurrentUnitSystem() => currentUnitSystem;

    public bool GetShowDefaultValues() => showDefaultValues;

    public bool GetShowOnlyObjectsCustomValues() => showOnlyObjectsCustomValues;

    public void SetShowDefaultValues(bool value) => showDefaultValues = value;

    public void SetShowOnlyObjectsCustomValues(bool value) => showOnlyObjectsCustomValues = value;

    /// <summary>The given precisions become the process-wide ones, in the current unit system.</summary>
    public void SetPrecisions(DimPreferences dimPreferences)
    {
        var preferences = new DimPreferences(dimPreferences) { System = currentUnitSystem };
        DimPreferences.Current = preferences;
    }

    /// <summary>
    /// To the system of the given designator, or with none to the other system. Returns whether it
    /// changed; an unknown designator changes nothing.
    /// </summary>
    public bool ToggleUnitSystem(string designator = null)
    {
        if (designator == null)
        {
            return ChangeUnitSystem(currentUnitSystem == UnitSystem.Metric ? UnitSystem.Imperial : UnitSystem.Metric);
        }

        var match = UnitSystems.Where(entry => string.Equals(entry.Designator, designator, StringComparison.OrdinalIgnoreCase)).ToList();
        return match.Count != 0 && ChangeUnitSystem(match[0].System);
    }

    public bool ChangeUnitSystem(UnitSystem unitSystem)
    {
        if (unitSystem == currentUnitSystem || UnitSystems.All(entry => entry.System != unitSystem))
        {
            return false;
        }

        currentUnitSystem = unitSystem;
        var preferences = new DimPreferences(DimPreferences.Current) { System = unitSystem };
        DimPreferences.Current = preferences;
        return true;
    }

    /// <summary>The source board's display unit; imperial when there is no board.</summary>
    public UnitSystem GetBoardUnits()
    {
        var board = dataProvider?.Value?.GetSourceBoard() as IPCB_Board;
        return board != null && board.GetState_DisplayUnit() == TUnit.eUnitMetric ? UnitSystem.Metric : UnitSystem.Imperial;
    }
}
