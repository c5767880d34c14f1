/*
 * Wraps a harness no-connect marker as a net item in the document model, answering every
 * designator query with the marker's designator. For annotation it acts as a single-part object
 * whose part id is fixed at 1. The constructor also builds one virtual pin adapter over the same
 * marker, so the marker and its pin share designator, location and net key. Annotation state
 * (designator lock, new and old designator, new and old part id) lives in a PartAnnotationOptions
 * object that is created on first use and kept for the adapter's lifetime. Parameters are
 * evaluated against the owning document's project before they are wrapped as adapters.
 */
using System.Collections.Generic;
using System.Linq;

using Melnotro.Har.Base.Design;
using Melnotro.Har.Core.UDM.AdaptersUtils;
using Melnotro.Har.Core.Utils;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.UDM.AdaptersHelpers;
using Melnotro.Sch.Base.UDM.ExtraObjects;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Design;

using RT_DMInterface;
using RT_SchDataModel;
using RT_Workspace;

namespace Melnotro.Har.Core.UDM.Adapters
{

public class NoConnectAdapter : NetItemAdapter, INoConnect, IDDMAnnotationObject, IReferenceObjectInfo
{
    /// <summary>
    /// Backing field for PartAnnotationOptions; it stays null until the first annotation getter or
    /// setter runs.
    /// </summary>
    private PartAnnotationOptions partAnnotationOptions;

    private Melnotro.Har.WiringDiagram.Design.HarnessNoConnect NoConnect { get; }

    /// <summary>
    /// Created lazily on first access and then reused, so a value set through any Set* method below
    /// is what the matching Get* method later returns on this same adapter.
    /// </summary>
    public PartAnnotationOptions PartAnnotationOptions => partAnnotationOptions ?? (partAnnotationOptions = this.CreatePartAnnotationOptions());

    public NoConnectVirtualPinAdapter VirtualPin { get; }

    public NoConnectAdapter(System.Guid id, HarnessNoConnect harnessNoConnect, DocumentAdapter ownerObject) :
        base(id, harnessNoConnect.Id, ownerObject)
    {
        NoConnect = harnessNoConnect;
        // The pin gets its own random Guid and this adapter as its owner, and it reads the same
        // HarnessNoConnect, so the two adapters never disagree about the marker's designator or
        // location.
        VirtualPin = new NoConnectVirtualPinAdapter(System.Guid.NewGuid(), harnessNoConnect, this);
    }

    public IReadOnlyList<Layer2Id> ConnectedWiresIds => NoConnect.ConnectedWiresIds;

    /// <summary>
    /// The net key is the first connected wire when there is one. For wires [w1, w2] the result is
    /// w1; with no wires it falls back to the marker's own id, so the order of ConnectedWiresIds
    /// decides the result.
    /// </summary>
    public override Layer2Id GetObjectIdForNetIndex()
    {
        var wiresIds = NoConnect.ConnectedWiresIds;
        if (wiresIds.Count > 0)
        {
            return wiresIds[0];
        }
        return NoConnect.Id;
    }

    protected override IReadOnlyList<ParameterAdapterBase> CollectParameterAdapters()
    {
        var parameters = NoConnect.HarnessParameters.OfType<HarnessParameter>();
        // Relies on the owner being the DocumentAdapter handed to the constructor, because the
        // project adapter is needed for evaluation.
        var adapter = (DocumentAdapter)OwnerObject;
        // Parameters are evaluated against the project adapter first, so the built adapters hold
        // evaluated values rather than the raw ones.
        return ParameterInfoAdaptersBuilder.Build(parameters.GetEvaluatedParametersFromObject(NoConnect, adapter.ProjectAdapter), this);
    }

    public override TWorkspaceObjectId DM_ObjectKind() => TWorkspaceObjectId.eIdNoConnect;

    public override ISchDataObject GetSourceObject() => NoConnect.DataObject;

    public override string DM_Id() => NoConnect.Designator;

    public override string DM_UniqueIdName() => NoConnect.GetUniqueId();

    public override string DM_ShortDescriptorString() => NoConnect.Designator;

    public override string DM_LongDescriptorString() => ObjectsDescriptorsUtils.GetNoConnectDescriptor(NoConnect.Designator);

    /// <summary>
    /// Goes through the base DM_SchHandle, whereas the SchHandle property below reads GetUniqueId
    /// directly.
    /// </summary>
    public string GetSchHandle() => DM_SchHandle();
    public string GetLogicalDesignator() => NoConnect.Designator;
    public override string DM_PhysicalPartDesignator() => NoConnect.Designator;

    /// <summary>
    /// A no-connect is one virtual pin and has no footprint.
    /// </summary>
    public string DM_PinNumber() => VirtualPin.DM_PinName();
    public string DM_Footprint() => string.Empty;

    /// <summary>
    /// These accessors only change the in-memory annotation options; nothing is written back to the
    /// HarnessNoConnect.
    /// </summary>
    public bool IsDesignatorLocked() => PartAnnotationOptions.DesignatorLocked;
    public void SetDesignatorLocked(bool locked) => PartAnnotationOptions.DesignatorLocked = locked;

    public string GetNewDesignator() => PartAnnotationOptions.NewDesignator;
    public void SetNewDesignator(string designator) => PartAnnotationOptions.NewDesignator = designator;

    public string GetOldDesignator() => PartAnnotationOptions.OldDesignator;
    public void SetOldDesignator(string designator) => PartAnnotationOptions.OldDesignator = designator;

    /// <summary>
    /// A no-connect always counts as one part with part id 1 and a locked part id, to match its
    /// single virtual pin.
    /// </summary>
    public int GetMaxPartCount() => 1;

    public int GetPartId() => 1;

    public bool IsPartIdLocked() => true;
    public void SetPartIdLocked(bool locked) { } // cannot set part Id lock for NC

    /// <summary>
    /// Fallbacks when nothing has been set: the new part id reads as 1 and the old part id as 0.
    /// </summary>
    public int GetNewPartId() => PartAnnotationOptions.NewPartId ?? 1;
    public void SetNewPartId(int partId) => PartAnnotationOptions.NewPartId = partId;

    public int GetOldPartId() => PartAnnotationOptions.OldPartId ?? 0;
    public void SetOldPartId(int partId) => PartAnnotationOptions.OldPartId = partId;

    private PartAnnotationOptions CreatePartAnnotationOptions() =>
        new PartAnnotationOptions { HasDesignatorRecord = false, DesignatorLocked = false };  // Not object exists => no designator record

    #region IReferenceObjectInfo

    public string SchHandle => NoConnect.GetUniqueId();

    public string DisplayText => NoConnect.Designator;

    public string CrossProbe => NoConnect.Designator;

    #endregion

    protected override int Compare(DMObjectAdapter obj) => 0; // decided to not sort them 
    protected override Point GetLocation() => NoConnect.Location;
    /// <summary>
    /// Routes through GetLogicalDesignator, so the base designator is also the marker's Designator.
    /// </summary>
    protected override string GetDesignator() => GetLogicalDesignator();
}
}
