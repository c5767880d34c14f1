/*
 * Models a via as an ordered list of sub-sections. The constructor numbers each sub-section by its
 * position and links it back to this via as its parent.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results;

namespace SIAnalyzer.Engine.Keysight.DataModel;

public class ViaSection : IViaSection, IResultSection
{
    private bool isNegativeLine;
    /// <summary>
    /// This stays -1 until SetIndex is called, which SimulationResult's constructor does with the
    /// list position.
    /// </summary>
    private int index = -1;

    [JsonConstructor]
    public ViaSection(List<ViaSubSection> viaSubSections, int version)
    {
        for (var i = 0; i < viaSubSections.Count; i++)
        {
            var subSection = viaSubSections[i];
            subSection.SetNumber(i);
            subSection.SetParent(this);
        }

        ViaSubSections = viaSubSections;
        Version = version;
    }

    public IReadOnlyList<IViaSubSection> ViaSubSections { get; }
    public int Version { get; }
    public int GetIndex() => index;
    public void SetIndex(int i) => index = i;
    public bool GetIsNegativeLine() => isNegativeLine;
    public bool SetIsNegativeLine(bool value) => isNegativeLine = value;
    /// <summary>
    /// The negative flag selects ViaSection2, so a via from the second list resolves to
    /// ViaSections2 in lookups.
    /// </summary>
    public ElementType GetElementType() => isNegativeLine ? ElementType.ViaSection2 : ElementType.ViaSection;
}
