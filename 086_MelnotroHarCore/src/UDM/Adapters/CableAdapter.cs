/*
 * Wraps a HarnessCable so it can be handed to the data-model, annotation and reference interfaces,
 * answering each query from the cable's designator, location, data object or unique id. The cable
 * is treated as a single-part object: max part count, part id and part-id lock are fixed, and only
 * designator and part-id annotation values are stored. Those values live in one
 * PartAnnotationOptions built on first access, so every annotation getter and setter works on the
 * same instance for the adapter's lifetime.
 */
using Melnotro.Edp.Interfaces.Model;
using Melnotro.Har.Core.UDM.AdaptersUtils;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.UDM.ExtraObjects;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.HTMLReports2.Utils;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Design.Compilation;
using Melnotro.Sch.Layer2Base.Design;
using RT_Workspace;

namespace Melnotro.Har.Core.UDM.Adapters;

public class CableAdapter : DMObjectAdapter, ICable, IReferenceObjectInfo
{
    /// <summary>
    /// Stays null until PartAnnotationOptions is first read.
    /// </summary>
    private PartAnnotationOptions? partAnnotationOptions;

    private IDocument OwnerDocument { get; }
    private HarnessCable Cable { get; }

    /// <summary>
    /// The ??= builds the options once and reuses them, so a value stored by SetNewDesignator is
    /// the one GetNewDesignator later returns.
    /// </summary>
    public PartAnnotationOptions PartAnnotationOptions =>
        partAnnotationOptions ??= CreatePartAnnotationOptions();

    public CableAdapter(Guid id, HarnessCable cable, IDocument ownerDocument) : base(id, cable.Id)
    {
        OwnerDocument = ownerDocument;
        Cable = cable;
    }

    #region IDMObject implementation

    public override TWorkspaceObjectId DM_ObjectKind()
    {
        return TWorkspaceObjectId.eIdCable;
    }

    public override string DM_LongDescriptorString()
    {
        return ObjectsDescriptorsUtils.GetCableDescriptor(Cable.Designator);
    }

    public override string DM_ShortDescriptorString()
    {
        return Cable.Designator;
    }

    public int DM_DesignatorLocationX()
    {
        return Cable.DesignatorLocation.X;
    }

    public int DM_DesignatorLocationY()
    {
        return Cable.DesignatorLocation.Y;
    }

    public override IDocument DM_OwnerDocument()
    {
        return OwnerDocument;
    }

    #endregion //IDMObject implementation

    public override RT_SchDataModel.ISchDataObject? GetSourceObject()
    {
        return Cable.DataObject;
    }

    #region IDDMAnnotationObject implementation
    // Entry implementation
    public string GetSchHandle()
    {
        return DM_SchHandle();
    }

    // Designator 

    public string GetLogicalDesignator()
    {
        return Cable.Designator;
    }

    public bool IsDesignatorLocked()
    {
        return PartAnnotationOptions.DesignatorLocked;
    }

    public void SetDesignatorLocked(bool locked)
    {
        PartAnnotationOptions.DesignatorLocked = locked;
    }

    public string GetNewDesignator()
    {
        return PartAnnotationOptions.NewDesignator;
    }

    public void SetNewDesignator(string designator)
    {
        PartAnnotationOptions.NewDesignator = designator;
    }

    public string GetOldDesignator()
    {
        return PartAnnotationOptions.OldDesignator;
    }

    public void SetOldDesignator(string designator)
    {
        PartAnnotationOptions.OldDesignator = designator;
    }

    // Part ID 

    public int GetMaxPartCount()
    {
        return 1;
    }

    public int GetPartId()
    {
        // A single-part component. 
        return 1;
    }

    public bool IsPartIdLocked()
    {
        // A single-part component. 
        return true;
    }

    /// <summary>
    /// Does nothing, since IsPartIdLocked always reports true and there is no lock state to keep.
    /// </summary>
    public void SetPartIdLocked(bool argLocked)
    {
    }

    public int GetNewPartId()
    {
        // An unset new part id reads as 1, the fixed part id of a single-part cable.
        return PartAnnotationOptions.NewPartId ?? 1;
    }

    public void SetNewPartId(int partId)
    {
        PartAnnotationOptions.NewPartId = partId;
    }

    public int GetOldPartId()
    {
        // An unset old part id reads as 0, unlike the new part id's default of 1.
        return PartAnnotationOptions.OldPartId ?? 0;
    }

    public void SetOldPartId(int partId)
    {
        PartAnnotationOptions.OldPartId = partId;
    }

    #endregion //IDDMAnnotationObject implementation

    #region IReferenceObjectInfo implementation
    /// <summary>
    /// The cast picks IdentifiableObject's GetUniqueId for the handle.
    /// </summary>
    public string SchHandle => ((IdentifiableObject)Cable).GetUniqueId();
    public string DisplayText => Cable.Designator;
    public string CrossProbe => Cable.Designator;
    #endregion IReferenceObjectInfo

    /// <summary>
    /// Against any adapter that is not a CableAdapter the result is 1, so this cable compares
    /// greater; two cables are ordered by their Description text with the alphanumeric comparator,
    /// not by their designators.
    /// </summary>
    protected override int Compare(DMObjectAdapter obj)
    {
        if (obj is not CableAdapter other)
        {
            return 1;
        }

        return AlphaNumericComparatorFast.CompareStr(Cable.Description, other.Cable.Description);
    }

    protected override string GetDesignator()
    {
        return GetLogicalDesignator();
    }

    protected override Point GetLocation()
    {
        return Cable.Location;
    }

    private PartAnnotationOptions CreatePartAnnotationOptions()
    {
        // New options have no designator record and an unlocked designator; part ids stay unset,
        // so the getters fall back to 1 and 0.
        return new PartAnnotationOptions
        {
            HasDesignatorRecord = false,
            DesignatorLocked = false
        };
    }
}
