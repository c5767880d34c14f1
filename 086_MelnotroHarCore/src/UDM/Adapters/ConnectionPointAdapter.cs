/*
 * Adapts a HarnessConnectionPoint from the layout drawing to the connection-point and annotation
 * interfaces: designator, location, data object and unique id come from the wrapped point, and
 * annotation values are kept in a lazily built PartAnnotationOptions. It also turns the point's
 * associated parts into PartAdapter objects on demand, using the project and project options
 * reached through the owning DocumentAdapter. Ordering between connection points uses their
 * connection counts, not their designators.
 */
using Melnotro.Edp.Interfaces.Model;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Core.UDM.AdaptersUtils;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.UDM.ExtraObjects;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Design.Compilation;
using Melnotro.Sch.Layer2Base.Design;
using RT_Workspace;
using Melnotro.Sch.Base.Extensions;

namespace Melnotro.Har.Core.UDM.Adapters;

public class ConnectionPointAdapter : DMObjectAdapter, IConnectionPoint
{
    /// <summary>
    /// Stays null until PartAnnotationOptions is first read; from then on the same options serve
    /// every annotation getter and setter.
    /// </summary>
    private PartAnnotationOptions? partAnnotationOptions;

    private IDocument OwnerDocument { get; }
    private HarnessConnectionPoint ConnectionPoint { get; }

    // Part ID 
    public PartAnnotationOptions PartAnnotationOptions =>
        partAnnotationOptions ??= CreatePartAnnotationOptions();

    public ConnectionPointAdapter(
        Guid id, HarnessConnectionPoint connectionPoint, IDocument ownerDocument) :
        base(id, connectionPoint.Id)
    {
        OwnerDocument = ownerDocument;
        ConnectionPoint = connectionPoint;
    }

    #region IDMObject implementation
    public override string DM_ShortDescriptorString()
    {
        return ConnectionPoint.Designator;
    }

    public override string DM_LongDescriptorString()
    {
        return ObjectsDescriptorsUtils.GetConnectionPointDescriptor(ConnectionPoint.Designator);
    }

    public override IDocument DM_OwnerDocument()
    {
        return OwnerDocument;
    }
    #endregion IDMObject implementation

    public override RT_Workspace.TWorkspaceObjectId DM_ObjectKind()
    {
        return RT_Workspace.TWorkspaceObjectId.eIdConnectionPoint;
    }

    public override RT_SchDataModel.ISchDataObject? GetSourceObject()
    {
        return ConnectionPoint.DataObject;
    }

    #region IConnectionPoint implementation

    /// <summary>
    /// An iterator: nothing runs until the result is enumerated, and each enumeration builds new
    /// PartAdapter instances with fresh Guids, so two passes never yield the same objects.
    /// </summary>
    public IEnumerable<IPart> GetAssociatedParts()
    {
        // If the owner is not a DocumentAdapter, or lacks a project or project options, the
        // sequence is simply empty, because every PartAdapter below needs both.
        if (OwnerDocument is not DocumentAdapter ownerDocument)
        {
            yield break;
        }

        if (ownerDocument.ProjectAdapter?.Project is null)
        {
            yield break;
        }

        if (ownerDocument.ProjectAdapter?.ProjectOptions is null)
        {
            yield break;
        }

        IEnumerable<HarnessLayoutAssociatedPart> associatedParts = ConnectionPoint.AssociatedParts.AsEnumerable();

        foreach (HarnessLayoutAssociatedPart associatedPart in associatedParts)
        {
            // Associated parts whose component is not a HarnessComponentBase are skipped.
            if (associatedPart.GetComponent() is not HarnessComponentBase harnessComponent)
            {
                continue;
            }

            // A component whose data object has a null or empty symbol revision GUID gets no
            // adapter.
            if (string.IsNullOrEmpty(harnessComponent.DataObject.GetSymbolRevisionGUID()))
            {
                continue;
            }

            // Built with the shared empty pin list, so these adapters expose the part but none of
            // its pins.
            PartAdapter partAdapter = new PartAdapter(Guid.NewGuid(), harnessComponent, AdapterUtils.EmptyPinAdapters,
                ownerDocument, ownerDocument.ProjectAdapter.Project, ownerDocument.ProjectAdapter.ProjectOptions);

            yield return partAdapter;
        }
    }
    #endregion IConnectionPoint implementation

    #region IDDMAnnotationObject implementation
    // Entry implementation
    public string GetSchHandle()
    {
        return DM_SchHandle();
    }

    public string GetLogicalDesignator()
    {
        return ConnectionPoint.Designator;
    }

    // Part ID 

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

    #endregion //IDDMAnnotationObject implementation

    #region IReferenceObjectInfo implementation
    public string SchHandle => ((IdentifiableObject)ConnectionPoint).GetUniqueId();
    public string DisplayText => ConnectionPoint.Designator;
    public string CrossProbe => ConnectionPoint.Designator;
    #endregion IReferenceObjectInfo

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
    /// No-op, since IsPartIdLocked always returns true.
    /// </summary>
    public void SetPartIdLocked(bool argLocked)
    {
    }

    public int GetNewPartId()
    {
        // An unset new part id reads as 1, the only part id of a single-part point.
        return PartAnnotationOptions.NewPartId ?? 1;
    }

    public void SetNewPartId(int partId)
    {
        PartAnnotationOptions.NewPartId = partId;
    }

    public int GetOldPartId()
    {
        // An unset old part id reads as 0.
        return PartAnnotationOptions.OldPartId ?? 0;
    }

    public void SetOldPartId(int partId)
    {
        PartAnnotationOptions.OldPartId = partId;
    }


    /// <summary>
    /// Any argument that is not a ConnectionPointAdapter gives 1. Otherwise points compare first by
    /// connected connector count, then by connected bundle count, returning the raw difference: 3
    /// connectors against 1 gives 2, and with equal connector counts 2 bundles against 4 gives -2.
    /// Equal counts give 0 whatever the designators.
    /// </summary>
    protected override int Compare(DMObjectAdapter obj)
    {
        if (obj is not ConnectionPointAdapter other)
        {
            return 1;
        }

        int diff = ConnectionPoint.ConnectedConnectors.Count - other.ConnectionPoint.ConnectedConnectors.Count;

        if (diff != 0)
        {
            return diff;
        }

        diff = ConnectionPoint.ConnectedBundlesIds.Count - other.ConnectionPoint.ConnectedBundlesIds.Count;

        return diff;
    }

    protected override string GetDesignator()
    {
        return ConnectionPoint.Designator;
    }

    protected override Point GetLocation()
    {
        return ConnectionPoint.Location;
    }

    private PartAnnotationOptions CreatePartAnnotationOptions()
    {
        // Starts with no designator record and an unlocked designator; part ids stay unset so the
        // getters use their defaults.
        return new PartAnnotationOptions
        {
            HasDesignatorRecord = false,
            DesignatorLocked = false
        };
    }
}
