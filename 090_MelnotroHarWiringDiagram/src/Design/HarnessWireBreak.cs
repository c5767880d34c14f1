/*
 * Wraps a harness wire-break data object as a placeable diagram item holding its text, four colors
 * with display strings, library identity fields and a wire link. Each color string falls back to a
 * hex string built from the numeric color when no name is set. Wire links are kept in two stages.
 * ConnectWire with isProcessedConnection false collects candidate wire ids, and a later processed
 * call promotes one of those candidates to ConnectedWireId.
 */
using Melnotro.Sch.Base.Extensions;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Har.WiringDiagram.DesignUtils.Interfaces;
using Melnotro.Har.WiringDiagram.DesignUtils.Utils;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Har.WiringDiagram.Design;

public sealed class HarnessWireBreak : PlaceableObject, IConnectLocations
{
    #region Data

    /// <summary>
    /// Never null once constructed, because the Text setter turns null into an empty string.
    /// </summary>
    private string? text;
    private string? primaryColorString;
    private string? secondaryColorString;
    private string? tertiaryColorString;
    private string? borderColorString;
    /// <summary>
    /// Candidate wire ids gathered before processing; an id can become ConnectedWireId only after
    /// it has been added here.
    /// </summary>
    private List<Layer2Id> connectedWiresIdsUnprocessed;

    #endregion

    #region Properties

    public ISchDataHarnessWireBreak? DataObject => base.DataObject as ISchDataHarnessWireBreak;

    public string? VaultGUID { get; set; }
    public string? ItemGUID { get; set; }
    public string? RevisionGUID { get; set; }
    public string? DesignItemId { get; set; }
    public string? SourceLibraryName { get; set; }

    public string Text
    {
        get => text!;
        set => text = value ?? string.Empty;
    }

    public string? PrimaryColorString
    {
        // The getter stores the resolved value back into the field. Once a name or hex string has
        // been read, it stays fixed even if Color changes later, until the setter is called again.
        get => primaryColorString = GetColorString(primaryColorString, Color);
        set => primaryColorString = value;
    }

    public string? SecondaryColorString
    {
        get => secondaryColorString = GetColorString(secondaryColorString, SecondaryColor);
        set => secondaryColorString = value;
    }

    public string? TertiaryColorString
    {
        get => tertiaryColorString = GetColorString(tertiaryColorString, TertiaryColor);
        set => tertiaryColorString = value;
    }

    public string? BorderColorString
    {
        get => borderColorString = GetColorString(borderColorString, BorderColor);
        set => borderColorString = value;
    }

    public uint Color { get; set; }
    public uint BorderColor { get; set; }
    public uint SecondaryColor { get; set; }
    public uint TertiaryColor { get; set; }
    public Layer2Id ConnectedWireId { get; private set; }
    public IReadOnlyList<Layer2Id> ConnectedWiresIdsUnprocessed => connectedWiresIdsUnprocessed;

    protected override string DebuggerDisplay => $"HarnessWireBreak \"{Text}\" ({Id})";

    #endregion

    #region Constructors

    public HarnessWireBreak(Layer2Id id, ISchDataHarnessWireBreak dataObject) : base(id, dataObject)
    {
        Text = dataObject.GetText();
        Color = dataObject.GetColor();
        BorderColor = dataObject.BorderColor;
        SecondaryColor = dataObject.SecondaryColor;
        TertiaryColor = dataObject.TertiaryColor;
        PrimaryColorString = dataObject.PrimaryColorName;
        SecondaryColorString = dataObject.SecondaryColorName;
        TertiaryColorString = dataObject.TertiaryColorName;
        BorderColorString = dataObject.BorderColorName;
        VaultGUID = dataObject.VaultGUID;
        ItemGUID = dataObject.ItemGUID;
        RevisionGUID = dataObject.RevisionGUID;
        DesignItemId = dataObject.DesignItemId;
        SourceLibraryName = dataObject.SourceLibraryName;
        // An unconnected data object yields Layer2Id.Empty, the same value DisconnectWire() sets.
        ConnectedWireId = dataObject.IsConnectedToAnyWire()
            ? new Layer2Id(dataObject.ConnectedWireUniqueId)
            : Layer2Id.Empty;
        connectedWiresIdsUnprocessed = new List<Layer2Id>();
    }

    public HarnessWireBreak(HarnessWireBreak harnessWireBreak) : base(harnessWireBreak)
    {
        Text = harnessWireBreak.Text;
        Color = harnessWireBreak.Color;
        BorderColor = harnessWireBreak.BorderColor;
        SecondaryColor = harnessWireBreak.SecondaryColor;
        TertiaryColor = harnessWireBreak.TertiaryColor;
        // Reading through the getters means a source with no color name passes on its derived hex
        // text rather than null.
        PrimaryColorString = harnessWireBreak.PrimaryColorString;
        SecondaryColorString = harnessWireBreak.SecondaryColorString;
        TertiaryColorString = harnessWireBreak.TertiaryColorString;
        BorderColorString = harnessWireBreak.BorderColorString;
        VaultGUID = harnessWireBreak.VaultGUID;
        ItemGUID = harnessWireBreak.ItemGUID;
        RevisionGUID = harnessWireBreak.RevisionGUID;
        DesignItemId = harnessWireBreak.DesignItemId;
        SourceLibraryName = harnessWireBreak.SourceLibraryName;
        ConnectedWireId = harnessWireBreak.ConnectedWireId;
        // A new list, so candidate changes on the copy leave the source untouched.
        connectedWiresIdsUnprocessed = new List<Layer2Id>(harnessWireBreak.connectedWiresIdsUnprocessed);
    }

    #endregion

    #region Functions

    /// <summary>
    /// Only visitors implementing IHarnessWiringDiagramObjectsVisitor see this object; other
    /// visitors are ignored.
    /// </summary>
    public override void Accept(IObjectVisitor visitor)
    {
        (visitor as IHarnessWiringDiagramObjectsVisitor)?.Visit(this);
    }

    /// <summary>
    /// A non-empty name always wins. Otherwise uint.MaxValue gives an empty string and any other
    /// value is converted to hex, so the result is never null.
    /// </summary>
    private string GetColorString(string? colorName, uint color)
    {
        if (!string.IsNullOrEmpty(colorName))
        {
            return colorName;
        }

        if (color == uint.MaxValue)
        {
            return string.Empty;
        }

        return DelphiColorToRgbHexString(color);
    }

    /// <summary>
    /// Takes red from the lowest byte, green from the next and blue from the third, ignoring the
    /// top byte; 0x00FF8000 gives red 00, green 80, blue FF, returning "#0080FF".
    /// </summary>
    private string DelphiColorToRgbHexString(uint bgr)
    {
        var red = bgr & 0xFF;
        var green = (bgr >> 8) & 0xFF;
        var blue = (bgr >> 16) & 0xFF;

        return $"#{red:X2}{green:X2}{blue:X2}";
    }

    public void DisconnectWire()
    {
        ConnectedWireId = Layer2Id.Empty;
    }

    /// <summary>
    /// A processed call sets ConnectedWireId only for an id that is already a candidate and differs
    /// from the current link. After ConnectWire(A, false) and then ConnectWire(A, true) the link is
    /// A, while ConnectWire(B, true) with no earlier candidate B does nothing. Candidates are never
    /// removed here, and duplicates are skipped.
    /// </summary>
    public void ConnectWire(Layer2Id wireId, bool isProcessedConnection)
    {
        if (isProcessedConnection)
        {
            if (wireId != ConnectedWireId && connectedWiresIdsUnprocessed.Contains(wireId))
            {
                ConnectedWireId = wireId;
            }
        }
        else
        {
            if (!connectedWiresIdsUnprocessed.Contains(wireId))
            {
                connectedWiresIdsUnprocessed.Add(wireId);
            }
        }
    }

    /// <summary>
    /// Removes a candidate only, returning false if it was absent; ConnectedWireId is untouched.
    /// </summary>
    public bool DisconnectWire(Layer2Id wireId)
    {
        return connectedWiresIdsUnprocessed.Remove(wireId);
    }

    /// <summary>
    /// Gives the caller the candidate list itself and starts a fresh one, so later changes here
    /// never reach the returned list. When there are no candidates, the inherited
    /// EmptyConnectedObjectsIds is returned instead.
    /// </summary>
    public IReadOnlyList<Layer2Id> DisconnectWires()
    {
        if (connectedWiresIdsUnprocessed.Count == 0)
        {
            return EmptyConnectedObjectsIds;
        }

        var wiresIds = connectedWiresIdsUnprocessed;
        connectedWiresIdsUnprocessed = new List<Layer2Id>();

        return wiresIds;
    }

    /// <summary>
    /// The break offers a single connection point: its own id at its own location.
    /// </summary>
    public IEnumerable<(Layer2Id, Sch.Base.Geometry.Point)> GetConnectLocations()
    {
        return (Id, Location).ToSingleItemSequence();
    }
    #endregion
}
