/*
 * Presents a harness component, reached through an IHarnessComponentBridge, as a flattened
 * design-model component. Nearly every DM_ query forwards straight to the bridge, while pin
 * queries use the PinAdapters list given at construction. Reference and center locations are fixed
 * at zero, and the component reports itself as its only sub-part. Parameter and implementation
 * adapters are built by the bridge, which receives this adapter. Comparison orders adapters first
 * by bridge object type and then by pin count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Har.Core.UDM.AdaptersUtils;
using Melnotro.Har.Core.UDM.ExtraObjects;
using Melnotro.Har.Core.UDM.ExtraObjects.Interfaces;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.UDM.AdaptersHelpers;
using Melnotro.Sch.Base.EdpUtils;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Compilation;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Sch.Interfaces.Objects.Harness;
using RT_Library;
using RT_SchDataModel;
using RT_Workspace;
using IComponent = RT_Workspace.IComponent;
using IPart = RT_Workspace.IPart;
using IDMObject = RT_Workspace.IDMObject;

namespace Melnotro.Har.Core.UDM.Adapters;



public class FlattenedComponentAdapter : PartAdapterBase, IDDMComponent, IComponent
{
    protected IHarnessComponentBridge ComponentBridge { get; }
    public IReadOnlyList<PinAdapter> PinAdapters { get; }
    
    public override string DisplayText => ComponentBridge.GetDesignator();

    public override string CrossProbe => ComponentBridge.GetDesignator();
   
    /// <summary>
    /// The base constructor gets both this adapter's own id and the bridge's id, so the two ids are
    /// kept apart.
    /// </summary>
    public FlattenedComponentAdapter(Guid id, IHarnessComponentBridge bridge, IReadOnlyList<PinAdapter> pinAdapters, IDocument flattenedDocumentAdapter) : base(id, bridge.Id, flattenedDocumentAdapter)
    {
        ComponentBridge = bridge;
        PinAdapters = pinAdapters;
    }
  
    protected override IReadOnlyList<ParameterAdapterBase> CollectParameterAdapters()
    {
        return ComponentBridge.CollectParameterAdapters(this);
    }

    protected override IReadOnlyList<ImplementationAdapter> CollectImplementationAdapters()
    {
        return ComponentBridge.CollectImplementationAdapters(this);
    }

    public string ComponentDocumentName => ComponentBridge.GetDocumentName();

    public override ISchDataObject GetSourceObject()
    {
        return ComponentBridge.DataObject;
    }

    public override TWorkspaceObjectId DM_ObjectKind()
    {
        return TWorkspaceObjectId.eIdFullComponentInstance;
    }

    public override int DM_ImageIndex()
    {
        // Bridges that implement ISpecifyImageIndex pick the icon themselves; any other bridge
        // falls back to the base class choice.
        return ComponentBridge is ISpecifyImageIndex specifyImageIndex ? specifyImageIndex.DM_ImageIndex() : base.DM_ImageIndex();
    }

    public override string DM_LongDescriptorString()
    {
        // All four designator arguments resolve to the same bridge designator, so the descriptor
        // gets one value four times.
        return ObjectsDescriptorsUtils.GetComponentDescriptor(DM_PartType(), DM_PhysicalDesignator(), DM_FullPhysicalDesignator(), DM_LogicalDesignator(), DM_FullLogicalDesignator());
    }
    public override string DM_ShortDescriptorString()
    {
        return DM_PhysicalDesignator(); 
    }

    public override string DM_FullPhysicalDesignatorForDisplay()
    {
        return ComponentBridge.GetDesignator();
    }

    public override TComponentKind DM_ComponentKind()
    {
        return ComponentBridge.GetComponentKind();
    }

    public override int DM_LocationX()
    {
        return ComponentBridge.GetLocationX();
    }

    public override int DM_LocationY()
    {
        return ComponentBridge.GetLocationY();
    }

    public override int DM_DesignatorLocationX()
    {
        return ComponentBridge.GetDesignatorLocationX();
    }

    public override int DM_DesignatorLocationY()
    {
        return ComponentBridge.GetDesignatorLocationY();
    }
     
    public override INetItem DM_Pins(int index)
    {
        // The index goes straight to PinAdapters with no check here, so callers must stay within 0
        // to DM_PinCount() - 1.
        return PinAdapters[index];
    }

    public override int DM_PinCount()
    {
        return PinAdapters.Count;
    }

    public override int DM_AllPinCount()
    {
        // This count comes from the bridge, not from PinAdapters, so it need not equal
        // DM_PinCount().
        return ComponentBridge.GetAllPinCount();
    }

    public override string DM_Footprint()
    {
        return ComponentBridge.GetFootprint();
    }

    public override string DM_Comment()
    {
        return ComponentBridge.GetComment();
    }

    public override string DM_Description()
    {
        return ComponentBridge.GetComponentDescription();
    }
    
    /// <summary>
    /// Physical, logical, full and display designators all return the same bridge designator, with
    /// no hierarchy path added.
    /// </summary>
    public override string DM_PhysicalDesignator()
    {
        return ComponentBridge.GetDesignator();
    }

    public override string DM_FullPhysicalDesignator()
    {
        return ComponentBridge.GetDesignator();
    }

    public override string DM_FullLogicalDesignator()
    {
        return ComponentBridge.GetDesignator();
    }

    public override string DM_FullLogicalDesignatorForDisplay()
    {
        return ComponentBridge.GetDesignator();
    }

    public override string DM_LogicalDesignator()
    {
        return ComponentBridge.GetDesignator();
    }

    public override string DM_UniqueIdName()
    {
        return ComponentBridge.GetUniqueIdName();
    }

    public override string DM_SourceLibraryName()
    {
        return ComponentBridge.GetSourceLibraryName();
    }

    public override int DM_PartID()
    {
        return ComponentBridge.GetPartId();
    }

    public override int DM_MaxPartCount()
    {
        return ComponentBridge.GetPartsCount();
    }

    public override bool DM_PartIdLocked()
    {
        return ComponentBridge.GetPartIdLocked();
    }

    /// <summary>
    /// Always 1, which fits the single sub-part reported by DM_SubParts.
    /// </summary>
    public override int DM_NewPartId()
    {
        return 1;
    }

    public override int DM_ReferenceLocationX()
    {
        // Reference and center locations are not derived from any geometry and are reported as 0.
        return 0;
    }

    public override int DM_ReferenceLocationY()
    {
        return 0;
    }

    public override int DM_CenterLocationX()
    {
        return 0;
    }

    public override int DM_CenterLocationY()
    {
        return 0;
    }

    public override int DM_FirstPinLocationX()
    {
        // With an empty pin list FirstOrDefault gives null, so the location falls back to 0.
        return PinAdapters.FirstOrDefault()?.DM_LocationX() ?? 0;
    }

    public override int DM_FirstPinLocationY()
    {
        return PinAdapters.FirstOrDefault()?.DM_LocationY() ?? 0;
    }

    public override TLibIdentifierKind DM_LibIdentifierKind()
    {
        // The identifier kind depends on three bridge values: the use-library-name flag, the
        // source library name and the vault GUID.
        return PartAdapterHelper.GetLibIdentifierKind(ComponentBridge.GetUseLibraryName(), ComponentBridge.GetSourceLibraryName(), ComponentBridge.GetVaultGUID());
    }

    public override string DM_LibraryIdentifier()
    {
        // The database table name is passed only when the bridge's use-DB-table flag is set;
        // otherwise an empty string goes in its place.
        return DM_LibIdentifierKind().CalculateLibraryIdentifier(ComponentBridge.GetSourceLibraryName(),
            ComponentBridge.GetUseDBTableName() ? ComponentBridge.GetDatabaseTableName() : string.Empty, ComponentBridge.GetVaultGUID());
    }
	
    public override string DM_DesignItemID()
    {
        return ComponentBridge.GetDesignItemId();
    }

    public override string DM_SymbolReference()
    {
        return ComponentBridge.GetLibReference();
    }

    public override bool DM_UseLibraryName()
    {
        return ComponentBridge.GetUseLibraryName();
    }

    public override bool DM_UseDBTableName()
    {
        return ComponentBridge.GetUseDBTableName();
    }

    public override string DM_VaultGUID()
    {
        return ComponentBridge.GetVaultGUID();
    }

    public override string DM_ItemGUID()
    {
        return ComponentBridge.GetItemGUID();
    }

    public override string DM_RevisionGUID()
    {
        return ComponentBridge.GetRevisionGUID();
    }

    public override bool DM_IsGenericComponent()
    {
        return ComponentBridge.IsGenericComponent;
    }

    /// <summary>
    /// The lock is written only when the bridge's data object is an ISchDataHarnessComponent; for
    /// any other data object the call does nothing.
    /// </summary>
    public override void SetPartIdLocked(bool value)
    {
        (ComponentBridge.DataObject as ISchDataHarnessComponent)?.SetPartIdLocked(value);
    }

    /// <summary>
    /// Index 0 returns this adapter and every other index returns null, which matches
    /// DM_SubPartCount of 1.
    /// </summary>
    public IPart? DM_SubParts(int index) => index == 0 ? this : null;
    public int DM_SubPartCount() => 1;
    public string DM_PhysicalPath() => string.Empty;
    /// <summary>
    /// The watcher is resolved from IoC on each call, and if it yields no DM object helper, the
    /// cross-probe is skipped.
    /// </summary>
    public void DM_DoCrossProbe() => IoCProvider.Resolve<IHarnessChangesWatcher>().GetDMObjectHelper()?.DMObject_DoCrossProbe(this);

    public THarnessObjectType DM_ObjectType()
    {
        return ComponentBridge.DM_ObjectType();
    }

    protected override int Compare(DMObjectAdapter obj)
    {
        // Any object that is not a FlattenedComponentAdapter sorts after this one, because the
        // result is a fixed 1.
        if (obj is not FlattenedComponentAdapter flattenedFlattenedComponentAdapter)
        {
            return 1;
        }

        // Subtracting the two object types gives their numeric difference. For example, types 3
        // and 1 give 2, so this adapter sorts after the other.
        var diff = ComponentBridge.DM_ObjectType() - flattenedFlattenedComponentAdapter.ComponentBridge.DM_ObjectType();
        if (diff != 0 )
        {
            return diff;
        }

        // A tie on object type falls back to pin count. For example, 4 pins against 6 gives -2.
        return PinAdapters.Count - flattenedFlattenedComponentAdapter.PinAdapters.Count;
    }

    protected override string GetDesignator()
    {
        return DM_PhysicalDesignator();
    }

    /// <summary>
    /// Flattened components carry no location of their own, so Point.Empty is returned.
    /// </summary>
    protected override Point GetLocation()
    {
        return Point.Empty;
    }
}
