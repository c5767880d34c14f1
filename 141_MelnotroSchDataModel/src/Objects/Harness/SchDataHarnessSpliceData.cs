/*
 * Stores a harness splice's state as plain values: the designator text, the style, the connected
 * wire IDs, one inline wire ID and a list of associated harness components. The setters map null
 * to empty strings or the shared empty list, so the IsConnected checks read counts and lengths
 * directly. AssociatedParts is a get-only list created once; it is only cleared and refilled,
 * never replaced.
 */
using System.Collections.Generic;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;
using RT_SchDataModel;
using rt_basic;

namespace Melnotro.Sch.DataModel.Objects.Harness;

public class SchDataHarnessSpliceData : SchDataConnectivityStorage,
    ISchDataHarnessSpliceData
{
    private string designator = string.Empty;
    private IReadOnlyList<string> connectedWiresUniqueIds = ListUtils.EmptyStringList;
    private string connectedInlineWireUniqueId = string.Empty;

    public string Designator
    {
        get => designator;
        set => designator = value ?? string.Empty;
    }

    public THarnessSpliceStyle Style { get; set; }

    public IReadOnlyList<string> ConnectedWiresUniqueIds
    {
        get => connectedWiresUniqueIds;
        set => connectedWiresUniqueIds = value ?? ListUtils.EmptyStringList;
    }

    public string ConnectedInlineWireUniqueId
    {
        get => connectedInlineWireUniqueId;
        set => connectedInlineWireUniqueId = value ?? string.Empty;
    }

    public List<ISchDataHarnessComponent> AssociatedParts { get; } = [];

    public SchDataHarnessSpliceData(ISch_BasicContainer owner, TObjectId objectId)
        : base(owner, objectId)
    {
    }

    public bool IsConnectedToAnyWire() => ConnectedWiresUniqueIds.Count != 0;

    /// <summary>
    /// An empty string means no inline wire.
    /// </summary>
    public bool IsConnectedToAnyInlineWire() => ConnectedInlineWireUniqueId.Length != 0;

    /// <summary>
    /// The target's AssociatedParts is cleared before the source entries are added, so copying onto
    /// an existing object replaces its parts rather than appending to them. The parts themselves
    /// are shared references, not clones.
    /// </summary>
    public override void CopyFieldsTo(ISchDataObject dataObject)
    {
        base.CopyFieldsTo(dataObject);

        if (dataObject is ISchDataHarnessSpliceData splice)
        {
            splice.Designator = Designator;
            splice.Style = Style;
            splice.ConnectedWiresUniqueIds = ConnectedWiresUniqueIds;
            splice.ConnectedInlineWireUniqueId = ConnectedInlineWireUniqueId;

            splice.AssociatedParts.Clear();
            splice.AssociatedParts.AddRange(AssociatedParts);
        }
    }

    /// <summary>
    /// Resets every field declared here to empty values and the rectangular style. The parts list
    /// keeps its instance but loses its entries.
    /// </summary>
    public override void SetDefault(TUnitSystem unit)
    {
        base.SetDefault(unit);

        Designator = string.Empty;
        Style = THarnessSpliceStyle.eRectangular;
        ConnectedWiresUniqueIds = ListUtils.EmptyStringList;
        ConnectedInlineWireUniqueId = string.Empty;

        AssociatedParts.Clear();
    }
}
