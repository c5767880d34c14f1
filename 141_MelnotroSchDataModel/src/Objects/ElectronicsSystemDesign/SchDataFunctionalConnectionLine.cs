/*
 * A harness designated cord extended with an instance label, the unique IDs of the objects
 * attached at each end vertex, and a text marker for each end. An empty connected ID means that
 * end is unattached, which the IsEndVertex methods test. The markers are private and reached by
 * index 0 or 1 through GetLineEndMarker and SetLineEndMarker. CopyFieldsTo uses that setter for
 * them and plain properties for the rest, after the base copy.
 */
using System.Diagnostics.CodeAnalysis;
using Melnotro.Dxp.Interfaces;
using Melnotro.Sch.DataModel.Objects.Harness;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects.ElectronicsSystemDesign;

[SdkPublic]
public class SchDataFunctionalConnectionLine : SchDataHarnessDesignatedCord, ISchDataFunctionalConnectionLine
{
    [SdkPublic]
    public string InstanceLabel
    {
        get => instanceLabel;
        set => instanceLabel = value ?? string.Empty;
    }

    [SdkPublic]
    public string EndVertex1ConnectedObjectUniqueId
    {
        get => endVertex1ConnectedObjectUniqueId;
        set => endVertex1ConnectedObjectUniqueId = value ?? string.Empty;
    }

    [SdkPublic]
    public string EndVertex2ConnectedObjectUniqueId
    {
        get => endVertex2ConnectedObjectUniqueId;
        set => endVertex2ConnectedObjectUniqueId = value ?? string.Empty;
    }

    private string instanceLabel = string.Empty;
    private string endVertex1ConnectedObjectUniqueId = string.Empty;
    private string endVertex2ConnectedObjectUniqueId = string.Empty;
    private string lineEnd1Marker = string.Empty;
    private string lineEnd2Marker = string.Empty;

    public SchDataFunctionalConnectionLine(ISch_BasicContainer owner,
                                           TObjectId objectId) : base(owner, objectId, "Connection Line 1")
    {
    }

    [SdkPublic]
    public override void CopyFieldsTo(ISchDataObject dataObject)
    {
        base.CopyFieldsTo(dataObject);

        if (dataObject is ISchDataFunctionalConnectionLine copyLine)
        {
            copyLine.InstanceLabel = InstanceLabel;
            // The copied IDs still name the source's attached objects; nothing here points them at
            // copies.
            copyLine.EndVertex1ConnectedObjectUniqueId = EndVertex1ConnectedObjectUniqueId;
            copyLine.EndVertex2ConnectedObjectUniqueId = EndVertex2ConnectedObjectUniqueId;
            // The markers are private, so the copy goes through the target's indexed setter.
            copyLine.SetLineEndMarker(0, lineEnd1Marker);
            copyLine.SetLineEndMarker(1, lineEnd2Marker);
        }
    }

    [SdkPublic]
    public override void SetDefault(TUnitSystem unit)
    {
        base.SetDefault(unit);

        // Base defaults run first; the width is fixed and the color comes from the harness signal
        // color preference.
        SetLineWidth(TSize.eSmall);
        SetColor(SchDataColorPreferences.Instance.GetHarnessSignal());
        InstanceLabel = string.Empty;
        EndVertex1ConnectedObjectUniqueId = string.Empty;
        EndVertex2ConnectedObjectUniqueId = string.Empty;
        lineEnd1Marker = string.Empty;
        lineEnd2Marker = string.Empty;
    }

    /// <summary>
    /// An end counts as connected whenever an ID string is present; whether that object still
    /// exists is not checked.
    /// </summary>
    [SdkPublic]
    public bool IsEndVertex1ConnectedToAnyObject() => EndVertex1ConnectedObjectUniqueId.Length != 0;

    [SdkPublic]
    public bool IsEndVertex2ConnectedToAnyObject() => EndVertex2ConnectedObjectUniqueId.Length != 0;

    /// <summary>
    /// Index 0 is the first end and 1 the second; any other index returns empty.
    /// </summary>
    [SdkPublic]
    public string GetLineEndMarker(int idx) =>
        idx switch
        {
            0 => lineEnd1Marker,
            1 => lineEnd2Marker,
            _ => string.Empty
        };

    [SdkPublic]
    public void SetLineEndMarker(int idx, string marker)
    {
        // Other indices are ignored without error, and null markers are stored as empty.
        switch (idx)
        {
            case 0:
                lineEnd1Marker = marker ?? string.Empty;
                break;

            case 1:
                lineEnd2Marker = marker ?? string.Empty;
                break;
        }
    }
}
