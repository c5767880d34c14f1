/*
 * Presents a schematic Part to the workspace data model through IPart, IPartProperties and
 * IWSM_Part. The adapter keeps no fields of its own. Nearly every member fetches the Part through
 * AdaptedObject and forwards one property read, property write or method call to it. Object-valued
 * results such as pins, implementations, the child sheet and replicas are turned into interface
 * views with BasicUtils.ObjectSupports before being returned. A few designator and unique-id
 * getters collapse empty strings to null, and string setters pass their values through
 * DXP.StringUtils.Unnull before storing them.
 */
using RT_Library;
using RT_Workspace;
using Rt_Schematic;
using WS_EDoc;
using WS_Library_Model;
using WS_MO;
using WS_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

internal class PartAdapter : ConnectiveAdapter, IPart, IDMObject, IPartProperties, WS_Interfaces.IWSM_Part
{
    /// <summary>
    /// Re-resolved through the base adapter's GetAdaptedObject&lt;Part&gt;() on every access, so
    /// the adapter keeps no copy of the part and every member below reads or writes the wrapped
    /// object directly.
    /// </summary>
    private Part AdaptedObject => GetAdaptedObject<Part>();

    public PartAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject)
    {
    }

    public void DM_AddConfigurationParameters()
    {
        AdaptedObject.AddConfigurationParameters();
    }

    /// <summary>
    /// Reads the AllPinCount property, which is separate from the PinArray whose Count backs
    /// DM_PinCount and DM_Pins.
    /// </summary>
    public int DM_AllPinCount()
    {
        return AdaptedObject.AllPinCount;
    }

    /// <summary>
    /// Returns CalculatedDesignator, the same value as DM_CalculatedDesignator, so
    /// SetCalculatedDesignator changes what both methods report.
    /// </summary>
    public string DM_AssignedDesignator()
    {
        return AdaptedObject.CalculatedDesignator;
    }

    public string DM_CalculatedDesignator()
    {
        return AdaptedObject.CalculatedDesignator;
    }

    /// <summary>
    /// Each location getter reads one coordinate of a point property on the part, so a caller that
    /// needs both X and Y makes two calls and two property reads.
    /// </summary>
    public int DM_CenterLocationX()
    {
        return AdaptedObject.CenterLocation.X;
    }

    public int DM_CenterLocationY()
    {
        return AdaptedObject.CenterLocation.Y;
    }

    public int DM_ChannelOffset()
    {
        return AdaptedObject.ChannelOffset;
    }

    public IDocument DM_ChildProjectSheet()
    {
        // Converts the child project sheet to its IDocument view through the out parameter of
        // BasicUtils.ObjectSupports. The helper's own result is not inspected, so rSupport is
        // returned as that helper left it.
        BasicUtils.ObjectSupports(AdaptedObject.ChildProjectSheet, out IDocument rSupport);
        return rSupport;
    }

    public string DM_ChildVHDLEntity()
    {
        return AdaptedObject.ChildVHDLEntity();
    }

    public string DM_Comment()
    {
        return AdaptedObject.Comment();
    }

    public TComponentKind DM_ComponentKind()
    {
        return AdaptedObject.ComponentKind;
    }

    public string DM_ConfigurationParameters()
    {
        return AdaptedObject.ConfigurationParameters;
    }

    public string DM_ConfiguratorName()
    {
        return AdaptedObject.ConfiguratorName;
    }

    /// <summary>
    /// argType is passed unchanged to CurrentImplementation, and the result is converted to
    /// IComponentImplementation in the same way as DM_ChildProjectSheet.
    /// </summary>
    public IComponentImplementation DM_CurrentImplementation(string argType)
    {
        BasicUtils.ObjectSupports(AdaptedObject.CurrentImplementation(argType), out IComponentImplementation rSupport);
        return rSupport;
    }

    public string DM_DatabaseTableName()
    {
        return AdaptedObject.DatabaseTableName;
    }

    public string DM_Description()
    {
        return AdaptedObject.Description;
    }

    public int DM_DesignatorLocationX()
    {
        return AdaptedObject.DesignatorLocation.X;
    }

    public int DM_DesignatorLocationY()
    {
        return AdaptedObject.DesignatorLocation.Y;
    }

    public bool DM_DesignatorLocked()
    {
        return AdaptedObject.DesignatorLocked;
    }

    public byte DM_DisplayMode()
    {
        return AdaptedObject.DisplayMode;
    }

    public string DM_ExternalPartHandle()
    {
        return AdaptedObject.ExternalPartHandle;
    }

    public int DM_FirstPinLocationX()
    {
        return AdaptedObject.FirstPinLocation.X;
    }

    public int DM_FirstPinLocationY()
    {
        return AdaptedObject.FirstPinLocation.Y;
    }

    public string DM_Footprint()
    {
        return AdaptedObject.Footprint();
    }

    public string DM_FullLogicalDesignator()
    {
        return AdaptedObject.FullLogicalDesignator();
    }

    public string DM_FullLogicalDesignatorForDisplay()
    {
        return AdaptedObject.FullLogicalDesignatorForDisplay();
    }

    public string DM_FullPhysicalDesignator()
    {
        return AdaptedObject.FullPhysicalDesignator();
    }

    public string DM_FullPhysicalDesignatorForDisplay()
    {
        return AdaptedObject.FullPhysicalDesignatorForDisplay();
    }

    /// <summary>
    /// Reports the part's PhysicalHeight under the DM_Height name.
    /// </summary>
    public int DM_Height()
    {
        return AdaptedObject.PhysicalHeight;
    }

    /// <summary>
    /// Count of the same Implementations collection that DM_Implementations indexes into.
    /// </summary>
    public int DM_ImplementationCount()
    {
        return AdaptedObject.Implementations.Count;
    }

    /// <summary>
    /// argIndex goes straight to the Implementations indexer with no range check in this method, so
    /// out-of-range indices are handled however that collection handles them.
    /// </summary>
    public IComponentImplementation DM_Implementations(int argIndex)
    {
        BasicUtils.ObjectSupports(AdaptedObject.Implementations[argIndex], out IComponentImplementation rSupport);
        return rSupport;
    }

    public int DM_InstanceCount()
    {
        return AdaptedObject.InstanceCount;
    }

    public bool DM_IsWireTermination()
    {
        return AdaptedObject.IsWireTermination;
    }

    public string DM_Layer()
    {
        return AdaptedObject.Layer;
    }

    /// <summary>
    /// Returns SymbolReference, the same value as DM_SymbolReference.
    /// </summary>
    public string DM_LibraryReference()
    {
        return AdaptedObject.SymbolReference;
    }

    public string DM_LogicalDesignator()
    {
        return AdaptedObject.LogicalDesignator;
    }

    /// <summary>
    /// Rather than reading a document stored on the part, this views the part itself as IPart and
    /// lets DocumentUtils.GetOriginalOwnerDocumentForPart resolve the owner.
    /// </summary>
    public IDocument DM_LogicalOwnerDocument()
    {
        BasicUtils.ObjectSupports(AdaptedObject, out IPart rSupport);
        return DocumentUtils.GetOriginalOwnerDocumentForPart(rSupport);
    }

    public int DM_MaxPartCount()
    {
        return AdaptedObject.MaxPartCount;
    }

    public string DM_NewDesignator()
    {
        return AdaptedObject.NewDesignator;
    }

    public int DM_NewPartId()
    {
        return AdaptedObject.NewPartId;
    }

    public int DM_OldPartId()
    {
        return AdaptedObject.OldPartId;
    }

    public int DM_PartID()
    {
        return AdaptedObject.PartID;
    }

    public bool DM_PartIdLocked()
    {
        return AdaptedObject.PartIdLocked;
    }

    public string DM_PartType()
    {
        return AdaptedObject.PartType;
    }

    /// <summary>
    /// An empty or null PhysicalDesignator is reported as null, so callers see a single "no value"
    /// form. For example, "" gives null, while "U1" is returned unchanged. DM_SourceDesignator,
    /// DM_SourceUniqueId and DM_UniqueId follow the same rule; the other string getters here return
    /// the part's value as it is.
    /// </summary>
    public string DM_PhysicalDesignator()
    {
        string physicalDesignator = AdaptedObject.PhysicalDesignator;
        if (string.IsNullOrEmpty(physicalDesignator))
        {
            return null;
        }

        return physicalDesignator;
    }

    /// <summary>
    /// Count of PinArray, the collection that DM_Pins indexes into.
    /// </summary>
    public int DM_PinCount()
    {
        return AdaptedObject.PinArray.Count;
    }

    /// <summary>
    /// Indexes PinArray directly, without a bounds check here, and converts the pin to its INetItem
    /// view.
    /// </summary>
    public INetItem DM_Pins(int argIndex)
    {
        BasicUtils.ObjectSupports(AdaptedObject.PinArray[argIndex], out INetItem rSupport);
        return rSupport;
    }

    public int DM_ReferenceLocationX()
    {
        return AdaptedObject.ReferenceLocation.X;
    }

    public int DM_ReferenceLocationY()
    {
        return AdaptedObject.ReferenceLocation.Y;
    }

    /// <summary>
    /// A null argDocument reaches Replicate as null through the ?. operator. Otherwise it is
    /// converted with ToClass&lt;Connective&gt;() before the part is replicated, and the copy is
    /// returned as an IPart view.
    /// </summary>
    public IPart DM_Replicate(IDMObject argDocument)
    {
        BasicUtils.ObjectSupports(AdaptedObject.Replicate(argDocument?.ToClass<Connective>()), out IPart rSupport);
        return rSupport;
    }

    public double DM_Rotation()
    {
        return AdaptedObject.Rotation;
    }

    /// <summary>
    /// Every string setter in this class passes its argument through DXP.StringUtils.Unnull before
    /// assigning it, while bool, int and enum setters assign the value directly.
    /// </summary>
    public void DM_SetExternalPartHandle(string argPCBComponentHandle)
    {
        AdaptedObject.ExternalPartHandle = DXP.StringUtils.Unnull(argPCBComponentHandle);
    }

    public void DM_SetFootprintItemGUID(string argValue)
    {
        AdaptedObject.FootprintItemGUID = DXP.StringUtils.Unnull(argValue);
    }

    public void DM_SetFootprintRevisionGUID(string argValue)
    {
        AdaptedObject.FootprintRevisionGUID = DXP.StringUtils.Unnull(argValue);
    }

    /// <summary>
    /// NewPartId and OldPartId are independent properties, and this adapter never touches PartID
    /// when setting either of them.
    /// </summary>
    public void DM_SetNewPartId(int argValue)
    {
        AdaptedObject.NewPartId = argValue;
    }

    public void DM_SetOldPartId(int argValue)
    {
        AdaptedObject.OldPartId = argValue;
    }

    /// <summary>
    /// Same empty-to-null mapping as DM_PhysicalDesignator.
    /// </summary>
    public string DM_SourceDesignator()
    {
        string sourceDesignator = AdaptedObject.SourceDesignator;
        if (string.IsNullOrEmpty(sourceDesignator))
        {
            return null;
        }

        return sourceDesignator;
    }

    public string DM_SourceHierarchicalPath()
    {
        return AdaptedObject.SourceHierarchicalPath;
    }

    public string DM_SourceLibraryName()
    {
        return AdaptedObject.SourceLibraryName;
    }

    public string DM_SourceUniqueId()
    {
        // Same empty-to-null mapping as DM_PhysicalDesignator.
        string sourceUniqueId = AdaptedObject.SourceUniqueId;
        if (string.IsNullOrEmpty(sourceUniqueId))
        {
            return null;
        }

        return sourceUniqueId;
    }

    public string DM_SubProject()
    {
        return AdaptedObject.SubProject();
    }

    public string DM_UniqueId()
    {
        // Same empty-to-null mapping as DM_PhysicalDesignator, applied regardless of the separate
        // HasUniqueId flag.
        string uniqueId = AdaptedObject.UniqueId;
        if (string.IsNullOrEmpty(uniqueId))
        {
            return null;
        }

        return uniqueId;
    }

    public string DM_UniqueIdName()
    {
        return AdaptedObject.UniqueIdName;
    }

    public string DM_UniqueIdPath()
    {
        return AdaptedObject.UniqueIdPath;
    }

    public string DM_DesignItemID()
    {
        return AdaptedObject.DesignItemID;
    }

    public string DM_FootprintItemGUID()
    {
        return AdaptedObject.FootprintItemGUID;
    }

    public string DM_FootprintRevisionGUID()
    {
        return AdaptedObject.FootprintRevisionGUID;
    }

    public bool DM_IsGenericComponent()
    {
        return AdaptedObject.IsGenericComponent;
    }

    public string DM_ItemGUID()
    {
        return AdaptedObject.ItemGUID;
    }

    public TLibIdentifierKind DM_LibIdentifierKind()
    {
        return AdaptedObject.LibIdentifierKind;
    }

    public string DM_LibraryIdentifier()
    {
        return AdaptedObject.LibraryIdentifier;
    }

    public bool DM_NewHasDesignatorRecord()
    {
        return AdaptedObject.NewHasDesignatorRecord;
    }

    public string DM_NewPhysicalDesignator()
    {
        return AdaptedObject.NewPhysicalDesignator;
    }

    public string DM_RevisionGUID()
    {
        return AdaptedObject.RevisionGUID;
    }

    /// <summary>
    /// Writes NewDesignatorLocked, which NewDesignatorLocked() reads back. DM_DesignatorLocked and
    /// SetDesignatorLocked work on the separate DesignatorLocked property.
    /// </summary>
    public void DM_SetNewDesignatorLocked(bool argValue)
    {
        AdaptedObject.NewDesignatorLocked = argValue;
    }

    public void DM_SetNewHasDesignatorRecord(bool argValue)
    {
        AdaptedObject.NewHasDesignatorRecord = argValue;
    }

    public void DM_SetNewPhysicalDesignator(string argValue)
    {
        AdaptedObject.NewPhysicalDesignator = DXP.StringUtils.Unnull(argValue);
    }

    public string DM_SymbolReference()
    {
        return AdaptedObject.SymbolReference;
    }

    public bool DM_UseDBTableName()
    {
        return AdaptedObject.UseDBTableName;
    }

    public bool DM_UseLibraryName()
    {
        return AdaptedObject.UseLibraryName;
    }

    public string DM_VariationUniqueID()
    {
        return AdaptedObject.VariationUniqueId;
    }

    public string DM_VaultGUID()
    {
        return AdaptedObject.VaultGUID;
    }

    /// <summary>
    /// LibUpdateOptions and ModelChanges convert part properties to interface views in the same way
    /// as DM_ChildProjectSheet.
    /// </summary>
    public ILibraryUpdatePartOptions LibUpdateOptions()
    {
        BasicUtils.ObjectSupports(AdaptedObject.LibUpdateOptions, out ILibraryUpdatePartOptions rSupport);
        return rSupport;
    }

    public IModelChanges ModelChanges()
    {
        BasicUtils.ObjectSupports(AdaptedObject.ModelChanges, out IModelChanges rSupport);
        return rSupport;
    }

    /// <summary>
    /// Reports the part's HasUniqueId flag without looking at UniqueId itself.
    /// </summary>
    public bool HasUniqueID()
    {
        return AdaptedObject.HasUniqueId;
    }

    /// <summary>
    /// This is an explicit interface implementation, so it can only be reached through an IWSM_Part
    /// reference. The as cast yields null when SCHEntity does not implement IWSM_PartSchEntity.
    /// </summary>
    WS_Interfaces.IWSM_PartSchEntity WS_Interfaces.IWSM_Part.SchEntity()
    {
        return AdaptedObject.SCHEntity as WS_Interfaces.IWSM_PartSchEntity;
    }

    public bool NewDesignatorLocked()
    {
        return AdaptedObject.NewDesignatorLocked;
    }

    /// <summary>
    /// GetUniqueIdName and GetUniqueIdPath return the same properties as DM_UniqueIdName and
    /// DM_UniqueIdPath, and their Set counterparts write them.
    /// </summary>
    public string GetUniqueIdName()
    {
        return AdaptedObject.UniqueIdName;
    }

    public void SetUniqueIdName(string argValue)
    {
        AdaptedObject.UniqueIdName = DXP.StringUtils.Unnull(argValue);
    }

    public string GetUniqueIdPath()
    {
        return AdaptedObject.UniqueIdPath;
    }

    public void SetUniqueIdPath(string argValue)
    {
        AdaptedObject.UniqueIdPath = DXP.StringUtils.Unnull(argValue);
    }

    /// <summary>
    /// The old and current designator-record flags are separate properties with their own get/set
    /// pairs, as are OldDesignator, OldPhysicalDesignator and their New counterparts.
    /// </summary>
    public bool GetOldHasDesignatorRecord()
    {
        return AdaptedObject.OldHasDesignatorRecord;
    }

    public void SetOldHasDesignatorRecord(bool argValue)
    {
        AdaptedObject.OldHasDesignatorRecord = argValue;
    }

    public int GetBandId()
    {
        return AdaptedObject.BandId;
    }

    public void SetBandId(int argValue)
    {
        AdaptedObject.BandId = argValue;
    }

    public bool GetHasDesignatorRecord()
    {
        return AdaptedObject.HasDesignatorRecord;
    }

    public void SetHasDesignatorRecord(bool argValue)
    {
        AdaptedObject.HasDesignatorRecord = argValue;
    }

    public string GetOldDesignator()
    {
        return AdaptedObject.OldDesignator;
    }

    public void SetOldDesignator(string argValue)
    {
        AdaptedObject.OldDesignator = DXP.StringUtils.Unnull(argValue);
    }

    public string GetOldPhysicalDesignator()
    {
        return AdaptedObject.OldPhysicalDesignator;
    }

    public void SetOldPhysicalDesignator(string argValue)
    {
        AdaptedObject.OldPhysicalDesignator = DXP.StringUtils.Unnull(argValue);
    }

    /// <summary>
    /// Writes the value that both DM_CalculatedDesignator and DM_AssignedDesignator return.
    /// </summary>
    public void SetCalculatedDesignator(string argValue)
    {
        AdaptedObject.CalculatedDesignator = DXP.StringUtils.Unnull(argValue);
    }

    public void SetDesignatorLocked(bool argValue)
    {
        AdaptedObject.DesignatorLocked = argValue;
    }

    public void SetPartIdLocked(bool argValue)
    {
        AdaptedObject.PartIdLocked = argValue;
    }

    public void SetNewDesignator(string argValue)
    {
        AdaptedObject.NewDesignator = DXP.StringUtils.Unnull(argValue);
    }

    public void SetLogicalDesignator(string argValue)
    {
        AdaptedObject.LogicalDesignator = DXP.StringUtils.Unnull(argValue);
    }

    public void SetPartType(string argValue)
    {
        AdaptedObject.PartType = DXP.StringUtils.Unnull(argValue);
    }

    public void SetUseLibraryName(bool argValue)
    {
        AdaptedObject.UseLibraryName = argValue;
    }

    public void SetUseDBTableName(bool argValue)
    {
        AdaptedObject.UseDBTableName = argValue;
    }

    public void SetLibIdentifierKind(TLibIdentifierKind argValue)
    {
        AdaptedObject.LibIdentifierKind = argValue;
    }

    public void SetLibraryIdentifier(string argValue)
    {
        AdaptedObject.LibraryIdentifier = DXP.StringUtils.Unnull(argValue);
    }

    public void SetDesignItemID(string argValue)
    {
        AdaptedObject.DesignItemID = DXP.StringUtils.Unnull(argValue);
    }

    /// <summary>
    /// Writes the value returned by both DM_SymbolReference and DM_LibraryReference.
    /// </summary>
    public void SetSymbolReference(string argValue)
    {
        AdaptedObject.SymbolReference = DXP.StringUtils.Unnull(argValue);
    }

    public void SetSourceLibraryName(string argValue)
    {
        AdaptedObject.SourceLibraryName = DXP.StringUtils.Unnull(argValue);
    }

    public void SetDescription(string argValue)
    {
        AdaptedObject.Description = DXP.StringUtils.Unnull(argValue);
    }

    public void SetComponentKind(TComponentKind argValue)
    {
        AdaptedObject.ComponentKind = argValue;
    }

    public void SetDatabaseTableName(string argValue)
    {
        AdaptedObject.DatabaseTableName = DXP.StringUtils.Unnull(argValue);
    }

    public void SetVaultGUID(string argValue)
    {
        AdaptedObject.VaultGUID = DXP.StringUtils.Unnull(argValue);
    }

    public void SetItemGUID(string argValue)
    {
        AdaptedObject.ItemGUID = DXP.StringUtils.Unnull(argValue);
    }

    public void SetRevisionGUID(string argValue)
    {
        AdaptedObject.RevisionGUID = DXP.StringUtils.Unnull(argValue);
    }

    /// <summary>
    /// The three symbol GUID setters have no matching getters in this class.
    /// </summary>
    public void SetSymbolVaultGUID(string argValue)
    {
        AdaptedObject.SymbolVaultGUID = DXP.StringUtils.Unnull(argValue);
    }

    public void SetSymbolItemGUID(string argValue)
    {
        AdaptedObject.SymbolItemGUID = DXP.StringUtils.Unnull(argValue);
    }

    public void SetSymbolRevisionGUID(string argValue)
    {
        AdaptedObject.SymbolRevisionGUID = DXP.StringUtils.Unnull(argValue);
    }

    public WS_Interfaces.IWSM_ComponentImplementation AddImplementationFrom(ISch_Implementation argSchImpl)
    {
        // argSchImpl is handed to the part's AddImplementationFrom, and the result comes back as
        // an IWSM_ComponentImplementation view through BasicUtils.ObjectSupports.
        BasicUtils.ObjectSupports(
            AdaptedObject.AddImplementationFrom(argSchImpl),
            out WS_Interfaces.IWSM_ComponentImplementation rSupport);
        return rSupport;
    }

    public void AddVirtualParameters(bool argIsLibraryComponent)
    {
        // Forwards the flag unchanged; this adapter does not interpret it.
        AdaptedObject.AddVirtualParameters(argIsLibraryComponent);
    }

    public string DM_NexusDeviceId()
    {
        return AdaptedObject.NexusDeviceId();
    }
}
