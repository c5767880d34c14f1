/*
 * Holds the pin values that Pin reads and writes through its SharedData view. AssignFrom copies
 * all twelve pin values declared here after the base values.
 */
namespace Melnotro.WorkspaceManager.DataModel;

internal class PinSharedData : NetItemSharedData
{
    public string PinName { get; set; }

    public string PinNumber { get; set; }

    public int PinPackageLength { get; set; }

    public double PropagationDelay { get; set; }

    public bool IsJumperPin { get; set; }

    public string SearchID { get; set; }

    public int PartId { get; set; }

    public bool IsHidden { get; set; }

    public byte DisplayMode { get; set; }

    public string HiddenNetName { get; set; }

    public string PartSwapId { get; set; }

    public string PinSwapId { get; set; }
#region Constructor and Destructor

    /// <summary>
    /// The cast comes first, so a source that is not a PinSharedData throws InvalidCastException
    /// before anything is copied.
    /// </summary>
    public override void AssignFrom(SharedData source)
    {
        var pinSource = (PinSharedData)source;
        base.AssignFrom(source);
        SearchID = pinSource.SearchID;
        HiddenNetName = pinSource.HiddenNetName;
        PartId = pinSource.PartId;
        DisplayMode = pinSource.DisplayMode;
        PinName = pinSource.PinName;
        PinNumber = pinSource.PinNumber;
        PinPackageLength = pinSource.PinPackageLength;
        IsHidden = pinSource.IsHidden;
        IsJumperPin = pinSource.IsJumperPin;
        PartSwapId = pinSource.PartSwapId;
        PinSwapId = pinSource.PinSwapId;
        PropagationDelay = pinSource.PropagationDelay;
    }
#endregion
}
