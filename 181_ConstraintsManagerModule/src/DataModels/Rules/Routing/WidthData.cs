/*
 * Holds a width rule: its impedance profiles, its layer stacks, and for each stack a map from
 * layer id to that layer's width entry, plus the chosen profile and stack. The mutable lists and
 * map are also handed out read-only through IWidthData, so both views share the same instances.
 * UpdateImpedanceProfile sets Impedance and UseImpedanceProfile together and accepts only a
 * profile already in Impedances, so Impedances must be filled before a profile is linked.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.DataModels.Rules;
using System.Collections.Generic;

namespace ConstraintsManager.Module.DataModels.Rules.Routing;

public class WidthData : RuleData, IWidthData
{
    public override RuleType RuleType => RuleType.Width;

    public List<ConstraintsManager.Contracts.DataModels.Rules.Primitives.IImpedanceProfileData> Impedances { get; } = new();
    IReadOnlyList<ConstraintsManager.Contracts.DataModels.Rules.Primitives.IImpedanceProfileData> IWidthData.Impedances => Impedances;
    public List<ConstraintsManager.Contracts.DataModels.Rules.Primitives.ILayerStackData> LayerStacks { get; } = new();
    IReadOnlyList<ConstraintsManager.Contracts.DataModels.Rules.Primitives.ILayerStackData> IWidthData.LayerStacks => LayerStacks;
    public Dictionary<ConstraintsManager.Contracts.DataModels.Rules.Primitives.ILayerStackData, IReadOnlyDictionary<uint, IWidthByLayerData>> LayerStackToLayerDataMap { get; } = new();
    IReadOnlyDictionary<ConstraintsManager.Contracts.DataModels.Rules.Primitives.ILayerStackData, IReadOnlyDictionary<uint, IWidthByLayerData>> IWidthData.LayerStackToLayerDataMap => LayerStackToLayerDataMap;
    public bool Connected { get; set; }
    public bool UseImpedanceProfile { get; set; }
    public ConstraintsManager.Contracts.DataModels.Rules.Primitives.IImpedanceProfileData Impedance { get; set; }
    public ConstraintsManager.Contracts.DataModels.Rules.Primitives.ILayerStackData LayerStack { get; set; }

    /// <summary>
    /// Links the rule to one of its impedance profiles; the profile drives the widths only while
    /// one is linked. False for no profile or one not among the rule's.
    /// </summary>
    public bool UpdateImpedanceProfile(ConstraintsManager.Contracts.DataModels.Rules.Primitives.IImpedanceProfileData impedance, bool useImpedanceProfile)
    {
        // An unlisted profile is refused before anything is assigned, so the previous link and
        // flag stay as they were.
        if (impedance != null && !Impedances.Contains(impedance))
        {
            return false;
        }
        Impedance = impedance;
        // Passing null clears the flag whatever useImpedanceProfile says; a listed profile with
        // useImpedanceProfile false is linked but does not drive widths, and the call still
        // returns true.
        UseImpedanceProfile = impedance != null && useImpedanceProfile;
        return impedance != null;
    }
}
