/*
 * Implements IDMObjectHelper for the compiler's adapter object model. When an argument is one of
 * the adapter types (PartAdapter, ImplementationBaseAdapter, NetItemDirectiveAdapter, the IDDM
 * interfaces and others), the call is answered from that adapter; otherwise it is handed to a
 * second IDMObjectHelper kept in origHelper. That fallback starts as null and is installed through
 * SetOriginalImplementation. Fallbacks written with ?. return a default or do nothing while it is
 * unset, whereas direct calls need it installed first. Violation queries and the cross-reference
 * check bypass the fallback and use an ISchDynamicCompilatorExt resolved from the IoC provider on
 * each call.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Melnotro.Sch.Base.UDM.Adapters;
using Melnotro.Sch.Code.Math;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.DMIntegration;
using Melnotro.Sch.Core.HTMLReport;
using Melnotro.Sch.Core.Performance;
using Melnotro.Sch.Data.Compilation;
using Melnotro.Sch.DataModel.CompilerService;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.HTMLReports;
using Melnotro.Sch.Interfaces.Compilation;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Validation;
using Melnotro.Sch.Interfaces.Validation.Enums;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.UDM.DataItemExtensions;
using Melnotro.Sch.RT_SystemDesign;
using Melnotro.Sch.Validations;
using Melnotro.Sch.Workspace;
using Comparators.Interfaces;
using DMObjectInteraction.Interfaces;
using NLog;
using Rt_TreeListAdapter;
using RT_ClientServerInterface;
using RT_PCB;
using RT_SystemDesign.ECO;
using RT_Workspace;
using rt_basic;
using Rt_Schematic;

namespace Melnotro.Sch.Compilation.Adapters
{
    /// <summary>
    /// Every adapter-aware member has the same shape: a type test on the argument chooses the
    /// adapter path, and anything else goes to origHelper. A positive `is` test fails for null, so
    /// null arguments take the fallback path. A negated `is not` test succeeds for null, which
    /// sends null to the fallback as well. A guarded fallback (?.) yields null, false, 0 or nothing
    /// when no helper is installed. An unguarded one dereferences origHelper, so it requires
    /// SetOriginalImplementation to have run.
    /// </summary>
    public class DMObjectHelperAdapter : IDMObjectHelper
    {
        /// <summary>
        /// A single NLog logger for the class, shared by every instance; LogMsg writes through it
        /// at Info level.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Fallback helper for objects that are not adapter types. It stays null until
        /// SetOriginalImplementation runs, and a later call can replace it or reset it to null.
        /// </summary>
        private IDMObjectHelper origHelper;

        // To get NoERCParameters violation code running on DMAlternativ API keep some functionality of the original helper
        public DMObjectHelperAdapter()
        {
            // Starting from null means every ?.-guarded fallback returns its default until a
            // helper is installed, and every unguarded fallback needs one installed before it is
            // reached.
            origHelper = null;
        }

        public void BringDifferencesPanelToFront(IProject project)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.BringDifferencesPanelToFront");
        }

        public IDMObject CloneObject(IDMObject obj)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.CloneObject");
        }

        public void Component_AddConfigurationParameters([In, MarshalAs(UnmanagedType.Interface)] IComponent argComponent)
        {
            // Configuration parameters are added only through the original helper. With none
            // installed, the call does nothing, for adapter components too.
            origHelper?.Component_AddConfigurationParameters(argComponent);
        }

        public string Component_GetAssociatedKeyComponentUniqueId(IComponent component)
        {
            // A key component implementation answers from its own assigned key component id. Any
            // other component, or null, goes to the fallback, which yields null when no helper is
            // installed.
            if (component is IKeyComponentImplementation keyComponentImplementation)
            {
                return keyComponentImplementation.DM_AssignedKeyComponentId();
            }
            return origHelper?.Component_GetAssociatedKeyComponentUniqueId(component);
        }

        public IComponentImplementation Component_ModelFootprint(IComponent argComponent)
        {
            // A PartAdapter builds its footprint model itself. Other components, or a missing
            // helper, produce null.
            if (argComponent is PartAdapter partAdapter)
            {
                return partAdapter.GetFootprintModel();
            }
            return origHelper?.Component_ModelFootprint(argComponent);
        }

        public void Component_PhysicalComponentsAdd(IComponent argComponent, IComponent argPhysicalComponent)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.Component_PhysicalComponentsAdd");
        }

        public void Component_PhysicalComponentsClear(IComponent argComponent)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.Component_PhysicalComponentsClear");
        }

        public IRoom ComponentClass_Room(IComponentClass componentClass)
        {
            // The negated pattern matters here: null is "not IDDMComponentClass", so a null class
            // goes to the guarded fallback and yields null rather than failing on GetRoom.
            if (componentClass is not IDDMComponentClass iddmComponentClass)
            {
                return origHelper?.ComponentClass_Room(componentClass);
            }
            return iddmComponentClass.GetRoom();
        }

        public void ComponentImplementation_CopyFrom(IComponentImplementation argOriginalImplementation, Rt_Schematic.ISch_Implementation argSchImplementation, bool argClearSCHEntity)
        {
            // ImplementationBaseAdapter copies from the schematic implementation itself, and
            // argClearSCHEntity is passed through unchanged. Other implementations go to the
            // guarded fallback.
            if (argOriginalImplementation is ImplementationBaseAdapter baseAdapter)
            {
                baseAdapter.CopyFrom(argSchImplementation, argClearSCHEntity);
            }
            else
            {
                origHelper?.ComponentImplementation_CopyFrom(argOriginalImplementation, argSchImplementation, argClearSCHEntity);
            }
        }

        public void ComponentImplementation_GetModelData(IComponentImplementation argComponentImplementation, out string argItemGUID, out string argVaultGUID, out string argRevisionGUID)
        {
            // The item, vault and revision GUIDs are read one by one from the adapter's model
            // data.
            if (argComponentImplementation is ImplementationBaseAdapter baseAdapter)
            {
                argItemGUID = baseAdapter.GetModelItemGUID();
                argVaultGUID = baseAdapter.GetModelVaultGUID();
                argRevisionGUID = baseAdapter.GetModelRevisionGUID();
            }
            else
            {
                // Out parameters must be assigned on every path, so a non-adapter implementation
                // (or null) gets three empty strings. This method never consults origHelper.
                argItemGUID = string.Empty;
                argVaultGUID = string.Empty;
                argRevisionGUID = string.Empty;
            }
        }

        public IComponentImplementation ComponentImplementation_Replicate(IComponentImplementation argOriginalImplementation, IDocument argDocument, bool argClearSCHEntity, IPart argPart)
        {
            if (argOriginalImplementation is ImplementationBaseAdapter baseAdapter)
            {
                // The part reaches Replicate through an `as` cast. A part that is not a
                // PartAdapter therefore arrives there as null, while the implementation is still
                // replicated into argDocument.
                return baseAdapter.Replicate(argDocument, argClearSCHEntity, argPart as PartAdapter);
            }
            return origHelper?.ComponentImplementation_Replicate(argOriginalImplementation, argDocument, argClearSCHEntity, argPart);
        }

        public void ComponentImplementation_AddDataFileLink(IComponentImplementation argComponentImplementation, string argEntityName, string argLocation, string argFileKind)
        {
            if (argComponentImplementation is ImplementationBaseAdapter baseAdapter)
            {
                // The link constructor takes location, entity name and file kind, in that order.
                // This differs from this method's own parameter order of entity name, location and
                // file kind, so swapping arguments here would silently mislabel the link.
                baseAdapter.AddModelDataFileLink(new ModelDataFileLinkStaticAdapter(argLocation, argEntityName, argFileKind));
            }
            else
            {
                origHelper?.ComponentImplementation_AddDataFileLink(argComponentImplementation, argEntityName, argLocation, argFileKind);
            }
        }

        public IComponentImplementation CreateComponentImplementation(IComponent argComponent, string argDescription, bool argUseCompLibrary, string argModelName, string argModelType, string argPortMap, bool argIsCurrent, bool argCrossProbeToModel)
        {
            if (argComponent is PartAdapter existingPart)
            {
                // For a PartAdapter, a new static implementation is built with a fresh Layer3Id
                // and bound to the part and to the component's owner document. The initializer
                // then sets the description, library flag, model name and type, current flag and
                // port map.
                return new ComponentStaticImplementationAdapter(Melnotro.Sch.SignalCreator.Model.Layer3Id.Create(), existingPart, argComponent.DM_OwnerDocument)
                {
                    Description = argDescription,
                    UseComponentLibrary = argUseCompLibrary,
                    ModelName = argModelName,
                    ModelType = argModelType,
                    IsCurrent = argIsCurrent,
                    PortMap = argPortMap
                };
            }
            // Components that are not PartAdapter, including null, are created by the original
            // helper, or yield null when none is installed.
            return origHelper?.CreateComponentImplementation(argComponent, argDescription, argUseCompLibrary, argModelName, argModelType, argPortMap, argIsCurrent, argCrossProbeToModel);
        }

        /// <summary>
        /// Only ImplementationBaseAdapter instances take the new current flag. Any other type, or
        /// null, is ignored, with no fallback call.
        /// </summary>
        public void ComponentImplementation_SetIsCurrent(IComponentImplementation argComponentImplementation, bool argValue)
        {
            (argComponentImplementation as ImplementationBaseAdapter)?.SetIsCurrent(argValue);
        }

        public void ComponentImplementation_SetCrossProbeToModel(IComponentImplementation argComponentImplementation, bool argValue)
        {
            // An adapter implementation returns without any change; only implementations of other
            // types reach the original helper.
            if (!(argComponentImplementation is ImplementationBaseAdapter))
            {
                origHelper?.ComponentImplementation_SetCrossProbeToModel(argComponentImplementation, argValue);
            }
        }

        /// <summary>
        /// When the cast yields null, ?. skips the whole call, including evaluating
        /// argSchImplementation.GetState_Handle(). A null schematic implementation is therefore
        /// harmless unless the target is a ComponentImplementationAdapter, whose stored schematic
        /// handle is then replaced.
        /// </summary>
        public void ComponentImplementation_SetSchHandle(IComponentImplementation argComponentImplementation, Rt_Schematic.ISch_Implementation argSchImplementation)
        {
            (argComponentImplementation as ComponentImplementationAdapter)?.SetSchHandle(argSchImplementation.GetState_Handle());
        }

        // Validations need just net with a document assigned
        private static readonly ISignalOwnerDocumentProvider nullDocumentSignalOwnerDocumentProvider = new SpecificDocumentSignalOwnerDocumentProvider(null);

        /// <summary>
        /// Each call returns a new NetAdapter with a fresh Layer3Id and a null second argument. All
        /// such nets share the one static provider above, rather than a provider per document.
        /// </summary>
        public INet CreateNet(IDocument document)
        {
            return new NetAdapter(Melnotro.Sch.SignalCreator.Model.Layer3Id.Create(), null, nullDocumentSignalOwnerDocumentProvider);
        }

        public void DestroyObject(ref IDMObject obj)
        {
        }

        public IDirectiveData Directive_GetDirectiveData(INetItem argDirective)
        {
            // Directive data of an adapter is returned as the same DirectiveData object the
            // adapter holds.
            if (argDirective is NetItemDirectiveAdapter directiveAdapter)
            {
                return directiveAdapter.DirectiveData;
            }
            // This fallback has no ?. guard, so any directive that is not NetItemDirectiveAdapter
            // needs an installed helper.
            return origHelper.Directive_GetDirectiveData(argDirective);
        }

        public bool Directive_IsNoERC(INetItem argDirective)
        {
            if (argDirective is NetItemDirectiveAdapter directiveAdapter)
            {
                // NoERC status is answered by the adapter itself. NetItem_Replicate uses the same
                // test to decide whether it can copy a directive locally.
                return directiveAdapter.IsNoErc();
            }
            return origHelper.Directive_IsNoERC(argDirective);
        }

        public void DMObject_DoCrossProbe(IDMObject argDMObject)
        {
            origHelper?.DMObject_DoCrossProbe(argDMObject);
        }

        public int GetImageIndexFromDocumentKind(string argDocumentKind, bool argIgnoreWindowKind = false)
        {
            // With no helper installed, ?. produces null and ?? substitutes the constant 0x3E. A
            // helper's own result, even 0, is returned unchanged.
            return origHelper?.GetImageIndexFromDocumentKind(argDocumentKind, argIgnoreWindowKind) ?? 0x3E;
        }

        public bool IsCrossRefAddedToProject(IProject argProject)
        {
            // The check goes by the project's full path to ISchDynamicCompilatorExt, which is
            // resolved from the IoC container on every call; origHelper plays no part.
            return Sch.Base.Utils.IoCProvider.Resolve<ISchDynamicCompilatorExt>().IsCrossRefAddedToProject(argProject.DM_ProjectFullPath());
        }

        public INetItem GetLinkObject(IDocument argDocument, INetItem argNetItem)
        {
            // A null document passes the negated test and is handed to origHelper, which must be
            // installed. Only DocumentFlattenedAdapter resolves the link object itself.
            if (argDocument is not DocumentFlattenedAdapter documentFlattenedAdapter)
            {
                return origHelper.GetLinkObject(argDocument, argNetItem);
            }
            return documentFlattenedAdapter.GetLinkObject(argNetItem);
        }

        public void UpdateVariantOptions(IVariantOption argVariantOption)
        {
            // Copies the given option into the workspace's current variant option. If the
            // workspace returns none, ?. skips the copy and the call does nothing.
            RtWorkspaceExt.GetVariantOption()?.CopyFrom(argVariantOption);
        }

        public object GetAnalyticsSch()
        {
            // Returns the shared AnalyticsSch instance typed as object, so callers must cast it to
            // use it.
            return AnalyticsSch.Instance;
        }

        public void LogMsg(string argMsg)
        {
            Logger.Info(argMsg);
        }

        public int SystemDesignDocument_ConnectionCount(IDocument argSystemDesignDocument)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.SystemDesignDocument_ConnectionCount");
        }

        public IDM_SystemDesignConnection SystemDesignDocument_Connections(IDocument argSystemDesignDocument, int argModuleIndex)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.SystemDesignDocument_Connections");
        }

        public int SystemDesignConnection_PartCount(IDM_SystemDesignConnection argConnection)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.SystemDesignConnection_PartCount");
        }

        public IPart SystemDesignConnection_Parts(IDM_SystemDesignConnection argConnection, int argPartIndex)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.SystemDesignConnection_Parts");
        }

        public void ReportConstraintManagerFlowLicenseDowngrade(IProject project)
        {
            // Generate has to run before SaveAndShow, because SaveAndShow saves and displays
            // whatever was generated for the project's full path.
            var report = new ConstraintManagerFlowLicenseDowngradeReport();
            report.Generate(project.DM_ProjectFullPath());
            report.SaveAndShow();
        }

        public void SetDDMObjectsCache(IProject project, bool useDebugObjectCache)
        {
            // The cache choice is forwarded as is; without an installed helper, nothing is cached
            // or changed.
            origHelper?.SetDDMObjectsCache(project, useDebugObjectCache);
        }

        public string HarnessWire_GetOldDesignator(INet argNet)
        {
            throw new NotImplementedException();
        }

        public void HarnessWire_SetOldDesignator(INet argNet, string argOldDesignator)
        {
            throw new NotImplementedException();
        }

        public string HarnessWire_GetNewDesignator(INet argNet)
        {
            throw new NotImplementedException();
        }

        public void HarnessWire_SetNewDesignator(INet argNet, string argNewDesignator)
        {
            throw new NotImplementedException();
        }

        public void DoCompileComponentsOnly(IDocument argDocument)
        {
        }

        public void Document_Compile(IDocument document)
        {
            // Adapter-backed documents and the system-design document adapter skip compilation
            // here. Every other document, null included since `is not` holds for null, goes to the
            // unguarded fallback.
            if (document is not DocumentBaseAdapter and not Sch.Compilation.Adapters.ElectronicsSystemDesign.ElectronicsSystemDesignDocumentAdapter)
            {
                origHelper.Document_Compile(document);
            }
        }

        public int Document_CustomXZones(IDocument argDocument)
        {
            // Zone counts come from the schematic data of a DocumentAdapter. Any other document
            // reports 0 without consulting the fallback.
            return (argDocument as DocumentAdapter)?.Schematic.CustomXZones ?? 0;
        }

        public int Document_CustomYZones(IDocument argDocument)
        {
            return (argDocument as DocumentAdapter)?.Schematic.CustomYZones ?? 0;
        }

        public void Document_Elaborate(IDocument document)
        {
            // Elaboration follows the same split as Document_Compile: the two adapter document
            // kinds are skipped, and all others, null included, need an installed helper.
            if (document is not DocumentBaseAdapter and not Sch.Compilation.Adapters.ElectronicsSystemDesign.ElectronicsSystemDesignDocumentAdapter)
            {
                origHelper.Document_Elaborate(document);
            }
        }

        public string Document_GetDesignatorPath_AsNames(IDocument document)
        {
            if (document is DocumentPhysicalAdapter physicalAdapter)
            {
                // The path is built by the physical adapter, using the project option's channel
                // room level separator between levels.
                return physicalAdapter.PhysicalDesignatorPath(physicalAdapter.Project.ProjectOptions.ChannelRoomLevelSeparator);
            }

            return origHelper?.Document_GetDesignatorPath_AsNames(document);
        }

        public int Document_GetPhysicalDocumentIndex(IDocument argDocument)
        {
            // Returns 0 for anything that is not a DocumentPhysicalAdapter.
            // Document_PhysicalDocumentIndex below instead accepts any IDDMDocument and falls back
            // to origHelper.
            return (argDocument as DocumentPhysicalAdapter)?.PhysicalDocumentIndex() ?? 0;
        }

        public string Document_GetPhysicalDocumentNumber(IDocument argDocument)
        {
            // Non-physical documents give null, not an empty string, with no fallback.
            return (argDocument as DocumentPhysicalAdapter)?.PhysicalDocumentNumber();
        }

        public string Document_GetPhysicalSheetNumber(IDocument argDocument)
        {
            // Unlike the neighbouring physical getters, this one accepts any IDDMDocument, not
            // only DocumentPhysicalAdapter. Other documents yield null.
            return (argDocument as IDDMDocument)?.PhysicalSheetNumber();
        }

        public bool Document_IsFileLessEditing(IDocument argDocument)
        {
            // Adapter documents are not special-cased here. The answer comes only from the
            // original helper, and is false when none is installed.
            return origHelper?.Document_IsFileLessEditing(argDocument) ?? false;
        }

        public string Document_PhysicalInstanceUniqueIdPath(IDocument argDocument)
        {
            return (argDocument as DocumentPhysicalAdapter)?.PhysicalInstanceUniqueIdPath();
        }

        public bool Document_IsDeviceSheet(IDocument argDocument)
        {
            // Non-DocumentAdapter documents count as not being device sheets.
            return (argDocument as DocumentAdapter)?.Schematic.IsDeviceSheet ?? false;
        }

        public bool Document_IsManagedDeviceSheet(IDocument argDocument, out string argRevisionGuid, out string argRevisionName)
        {
            // schData is null for a document that is not a DocumentAdapter. Both out values are
            // then null and the result is false.
            var schData = (argDocument as DocumentAdapter)?.Schematic;
            argRevisionGuid = schData?.RevisionGuid;
            argRevisionName = schData?.RevisionName;
            // Example: a device sheet whose RevisionGuid is "" returns false. The same sheet with
            // a non-empty guid returns true and also hands back its RevisionName.
            return schData?.IsDeviceSheet == true && !string.IsNullOrEmpty(argRevisionGuid);
        }

        public void Document_MatchingVariantComponentList_Clear(IDocument document)
        {
            if (document is not DocumentBaseAdapter and not Sch.Compilation.Adapters.ElectronicsSystemDesign.ElectronicsSystemDesignDocumentAdapter)
            {
                // Adapter documents and the system-design document adapter keep no list to clear
                // here. Other documents, null included, need an installed helper.
                origHelper.Document_MatchingVariantComponentList_Clear(document);
            }
        }

        public void Document_MatchingVariantComponentList_Create(IDocument document)
        {
            // Like Clear, this excludes the system-design document adapter, so such a
            // document is not passed to the original helper.
            if (document is not DocumentBaseAdapter and not Sch.Compilation.Adapters.ElectronicsSystemDesign.ElectronicsSystemDesignDocumentAdapter)
            {
                origHelper.Document_MatchingVariantComponentList_Create(document);
            }
        }

        public int Document_PhysicalDocumentIndex(IDocument document)
        {
            if (document is IDDMDocument iddmDocument)
            {
                // Any IDDMDocument answers its own physical index; other documents, and null, go
                // to the unguarded fallback.
                return iddmDocument.PhysicalDocumentIndex();
            }
            return origHelper.Document_PhysicalDocumentIndex(document);
        }

        public void Document_Reset(IDocument document)
        {
            if (document is not DocumentBaseAdapter and not Sch.Compilation.Adapters.ElectronicsSystemDesign.ElectronicsSystemDesignDocumentAdapter)
            {
                // The reset follows the same split as compile and elaborate: the two adapter
                // document kinds are skipped and everything else goes to origHelper.
                origHelper.Document_Reset(document);
            }
        }

        public void Document_ResetCompileElaborate(IDocument argDocument)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.Document_ResetCompileElaborate");
        }

        public void Document_SetPhysicalRoomName(IDocument document, string value)
        {
            if (document is DocumentPhysicalAdapter documentPhysicalAdapter)
            {
                // The physical adapter stores the room name itself. Other documents go to the
                // guarded fallback.
                documentPhysicalAdapter.SetPhysicalRoomName(value);
            }
            else
            {
                origHelper?.Document_SetPhysicalRoomName(document, value);
            }
        }

        public void ExternalObject_AddGroupedSchObject(IWrapper externalObject, IWrapper schObject)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.ExternalObject_AddGroupedSchObject");
        }

        public TRect ExternalObject_BoundingRectangle(IWrapper externalObject)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.ExternalObject_BoundingRectangle");
        }

        public IWrapper ExternalObject_Create(IDocument document)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.ExternalObject_Create");
        }

        public string ExternalObject_ExtendedDescription(IWrapper externalObject)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.ExternalObject_ExtendedDescription");
        }

        public int ExternalObject_Hash(IWrapper externalObject)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.ExternalObject_Hash");
        }

        public string ExternalObject_Identifier(IWrapper externalObject)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.ExternalObject_Identifier");
        }

        public int ExternalObject_Kind(IWrapper externalObject)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.ExternalObject_Kind");
        }

        public int ExternalObject_Layer(IWrapper externalObject)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.ExternalObject_Layer");
        }

        public void ExternalObject_MoveBy(IWrapper externalObject, int deltaX, int deltaY)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.ExternalObject_MoveBy");
        }

        public IDM_SystemDesignModule FindOwnerModule(IDocument systemDesignDocument, IDMObject obj)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.FindOwnerModule");
        }

        public IComparisonOption GetComparisonOptions(IProject project, TWorkspaceObjectId objectId)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.GetComparisonOptions");
        }

        public int GetImageIndexFromSchematicObject(IDMObject obj)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.GetImageIndexFromSchematicObject");
        }

        public TLocation GetLocation(IDMObject obj)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.GetLocation");
        }

        public IInterfaceList GetMbaComponents(IDocument document, string superAssId)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.GetMbaComponents");
        }

        public IDMObject GetMemberObject(IDMObject obj, int index)
        {
            if (obj is IDDMObject iddmObject)
            {
                // IDDMObject returns its own member at the given index; pairs with MemberCount
                // below, which reports how many members there are.
                return iddmObject.GetMemberObject(index);
            }
            // Unguarded fallback: needs an installed helper for non-IDDMObject objects, and for
            // null.
            return origHelper.GetMemberObject(obj, index);
        }

        public void GetPcbExternalObjects(IDocument document, IInterfaceList externalObjects)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.GetPcbExternalObjects");
        }

        public void GetPcbLibHashedObjects(IDocument document, IInterfaceList hashedObjects)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.GetPcbLibHashedObjects");
        }

        public ITree GetProjectTreeViewDifferences(IProject project)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.GetProjectTreeViewDifferences");
        }

        public void GetSchExternalObjects(IDocument document, IInterfaceList externalObjects)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.GetSchExternalObjects");
        }

        public void GetSchLibHashedObjects(IDocument document, IInterfaceList hashedObjects)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.GetSchLibHashedObjects");
        }

        public string GetSdPinExternalNetName(INetItem pin)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.GetSdPinExternalNetName");
        }

        public TRect HashedObject_BoundingRectangle(IDMObject obj)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.HashedObject_BoundingRectangle");
        }

        public int HashedObject_ContainedObjectCount(IDMObject obj)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.HashedObject_ContainedObjectCount");
        }

        public IDMObject HashedObject_ContainedObjects(IDMObject obj, int index)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.HashedObject_ContainedObjects");
        }

        public string HashedObject_Description(IDMObject obj)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.HashedObject_Description");
        }

        public int HashedObject_Hash_Total(IDMObject obj)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.HashedObject_Hash_Total");
        }

        public string HashedObject_Identifier(IDMObject obj)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.HashedObject_Identifier");
        }

        public int HashedObject_Kind(IDMObject obj)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.HashedObject_Kind");
        }

        public void HashedPcbObject_FillObjectContentParameters(IDMObject obj)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.HashedPcbObject_FillObjectContentParameters");
        }

        public int HashedPcbObject_PcbParameterCount(IDMObject obj)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.HashedPcbObject_PcbParameterCount");
        }

        public string HashedPcbObject_PcbParameterName(IDMObject obj, int parameterIndex)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.HashedPcbObject_PcbParameterName");
        }

        public string HashedPcbObject_PcbParameterValue(IDMObject obj, int parameterIndex)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.HashedPcbObject_PcbParameterValue");
        }

        public bool HasPcbEntity(IDMObject obj)
        {
            // For part type NetReportPart and RuleType ComponentClassRule this method checks whether there is corresponding PcbObject or not, exclude for part in this list
            // As adapters dont know original object origHelper handling doesnt work.
            if (obj is BaseAdapter adapter)
            {
                // A BaseAdapter has a PCB entity exactly when its PCB handle string is neither
                // null nor empty. Example: a handle of "" gives false.
                return !string.IsNullOrEmpty(adapter.DM_PcbHandle());
            }
            return origHelper.HasPcbEntity(obj);
        }

        public bool HasSchEntity(IDMObject obj)
        {
            if (obj is IDDMObject iddmObject)
            {
                // An IDDMObject has a schematic entity exactly when it still has a source object.
                // SchEntity_ObjectId depends on that source object being present.
                return iddmObject.GetSourceObject() != null;
            }
            return origHelper.HasSchEntity(obj);
        }

        public bool IsDiagramPin(IDMObject obj)
        {
            return false;
        }

        public bool IsHashedObject(IDMObject obj)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.IsHashedObject");
        }

        public bool IsHashedPcbObject(IDMObject obj)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.IsHashedPcbObject");
        }

        public bool IsParameterVariation(IDMObject obj)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.IsParameterVariation");
        }

        public bool IsSdPinInExternalNet(INetItem pin)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.IsSdPinInExternalNet");
        }

        public bool IsValidForComparision(IDMObject obj)
        {
            // IDDMObject is tested before IConstraintManagerData, so an object implementing both
            // is judged by its IDDMObject answer.
            if (obj is IDDMObject iddmObject)
            {
                return iddmObject.IsValidForComparision();
            }
            if (obj is IConstraintManagerData constraintManagerData)
            {
                return constraintManagerData.IsValidForComparison();
            }
            return origHelper.IsValidForComparision(obj);
        }

        public int MemberCount(IDMObject obj)
        {
            if (obj is IDDMObject iddmObject)
            {
                return iddmObject.MemberCount();
            }
            // Constraint manager data that is not also an IDDMObject reports no members at all, so
            // index-based walks through GetMemberObject stop immediately for it.
            if (obj is IConstraintManagerData)
            {
                return 0;
            }
            return origHelper.MemberCount(obj);
        }

        public void Net_SetOverrideNetName(INet net, string value)
        {
            if (net is IDDMNet iddmNet)
            {
                // IDDMNet stores the override name directly. Other nets need an installed helper.
                iddmNet.OverrideNetName = value;
            }
            else
            {
                origHelper.Net_SetOverrideNetName(net, value);
            }
        }

        public void NetItem_Destroy(ref INetItem netItem)
        {
            // Directive adapters are left alone. Every other net item, null included, is passed by
            // ref to the original helper, which may reassign the caller's variable.
            if (netItem is not NetItemDirectiveAdapter)
            {
                origHelper.NetItem_Destroy(ref netItem);
            }
        }

        public string NetItem_FullNetName(INetItem netItem)
        {
            if (netItem is NetItemAdapter netItemAdapter)
            {
                // The logical owner net supplies the name. A net item with no owner net yields the
                // single-character string "?".
                var netItemNet = netItemAdapter.DM_OwnerNetLogical();
                if (netItemNet == null)
                {
                    return '?'.ToString();
                }
                // Otherwise the full net name of the owning net is returned. For example, a net
                // named VCC gives "VCC".
                return netItemNet.DM_FullNetName();
            }
            // Net items that are not NetItemAdapter, and null, need an installed helper.
            return origHelper.NetItem_FullNetName(netItem);
        }

        public int Pin_GetDefinedPinFunctionsCount(INetItem pin)
        {
            if (pin is NetItemPinAdapter pinAdapter)
            {
                // The count is read from the defined functions held in the pin adapter's Info
                // value. Pin_GetDefinedPinFunction below reads the same collection by index, so
                // valid indexes run from 0 to this count minus one.
                return pinAdapter.Info.Value.DefinedFunctions.Count;
            }
            return origHelper.Pin_GetDefinedPinFunctionsCount(pin);
        }

        public string Pin_GetDefinedPinFunction(INetItem pin, int index)
        {
            if (pin is NetItemPinAdapter pinAdapter)
            {
                // The index is passed straight to the collection's indexer, with no range check in
                // this method.
                return pinAdapter.Info.Value.DefinedFunctions[index];
            }
            return origHelper.Pin_GetDefinedPinFunction(pin, index);
        }

        public int Pin_GetSelectedPinFunctionsCount(INetItem pin)
        {
            if (pin is NetItemPinAdapter pinAdapter)
            {
                // Selected functions are a separate collection from the defined ones, and their
                // count can differ. Pin_GetSelectedPinFunction indexes this same collection.
                return pinAdapter.Info.Value.SelectedFunctions.Count;
            }
            return origHelper.Pin_GetSelectedPinFunctionsCount(pin);
        }

        public string Pin_GetSelectedPinFunction(INetItem pin, int index)
        {
            if (pin is NetItemPinAdapter pinAdapter)
            {
                // As with the defined functions, the index goes to the indexer unchecked.
                return pinAdapter.Info.Value.SelectedFunctions[index];
            }
            return origHelper.Pin_GetSelectedPinFunction(pin, index);
        }

        public INetItem NetItem_Replicate(INetItem netItem, IDirectiveData data)
        {
            // Only a NoERC directive adapter is copied locally. A directive adapter of any other
            // kind drops out of this block and, like every non-directive item, goes to the
            // unguarded fallback.
            if (netItem is NetItemDirectiveAdapter netItemDirectiveAdapter)
            {
                // Create a copy of the object
                if (netItemDirectiveAdapter.IsNoErc())
                {
                    // The new NoErc gets a fresh Layer2Id, the source's X/Y location, and its
                    // suppressed error kinds, suppressed connection pairs and suppress-all flag.
                    // Colour, active state, symbol and orientation are then copied from the source
                    // adapter's DirectiveData.
                    var noErc = new NoErc(Melnotro.Sch.Layer2Base.Design.Layer2Id.Create(), new Melnotro.Sch.Base.Geometry.Point(netItemDirectiveAdapter.DM_LocationX(), netItemDirectiveAdapter.DM_LocationY()), netItemDirectiveAdapter.GetErrorKindSetToSuppress(), netItemDirectiveAdapter.GetConnectionPairsToSuppress(), netItemDirectiveAdapter.GetSuppressAll());
                    ((ISchDataGraphicalObject)(noErc.SchData)).SetColor(netItemDirectiveAdapter.DirectiveData.DM_GetColor());
                    noErc.SchData.SetIsActive(netItemDirectiveAdapter.DirectiveData.DM_GetIsActive());
                    noErc.SchData.SetSymbol(netItemDirectiveAdapter.DirectiveData.DM_GetSymbol());
                    noErc.SchData.SetOrientation(netItemDirectiveAdapter.DirectiveData.DM_GetOrientation());
                    // The copy is wrapped in a new adapter with a fresh Layer3Id. The source
                    // adapter is passed along with the new NoErc, so the copy is distinct from the
                    // source while linked to it.
                    return new NetItemDirectiveAdapter(Melnotro.Sch.SignalCreator.Model.Layer3Id.Create(), netItemDirectiveAdapter, noErc);
                }
            }
            return origHelper.NetItem_Replicate(netItem, data);
        }

        public void NetItem_SetId(INetItem netItem, string value)
        {
            if (netItem is IDDMNetItem iddmNetItem)
            {
                // IDDMNetItem stores the value as its TextId. Other net items need an installed
                // helper.
                iddmNetItem.TextId = value;
            }
            else
            {
                origHelper.NetItem_SetId(netItem, value);
            }
        }

        public string NetItemSchEntity_PartPinSwapId(INetItem netItem)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.NetItemSchEntity_PartPinSwapId");
        }

        public IParameterChanges ParameterChanges(IDMObject obj)
        {
            if (obj is BaseAdapter baseAdapter)
            {
                // Any BaseAdapter returns its own parameter change collection;
                // Part_UpdateLibraryOptionsAndDeleteLibPart clears this same collection for parts.
                return baseAdapter.GetParameterChanges();
            }
            return origHelper.ParameterChanges(obj);
        }

        public string ParameterVariation_NewParameterName(IParameterVariation parameterVariation)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.ParameterVariation_NewParameterName");
        }

        public string ParameterVariation_NewVariantValue(IParameterVariation parameterVariation)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.ParameterVariation_NewVariantValue");
        }

        public void ParameterVariation_SetNewParameterName(IParameterVariation argParameterVariation, string argValue)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.ParameterVariation_SetNewParameterName");
        }

        public void ParameterVariation_SetNewVariantValue(IParameterVariation argParameterVariation, string argValue)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.ParameterVariation_SetNewVariantValue");
        }

        public int Part_GetBandId(IPart argPart)
        {
            // Annotation getters in this group answer only for PartAdapter. Other parts get 0,
            // false or null, with no fallback.
            return (argPart as PartAdapter)?.GetAnnotationOptions().BandId ?? 0;
        }

        public bool Part_GetHasDesignatorRecord(IPart argPart)
        {
            return (argPart as PartAdapter)?.GetAnnotationOptions().HasDesignatorRecord ?? false;
        }

        public ILibraryUpdatePartOptions Part_GetLibraryUpdatePartOptions(IPart argPart)
        {
            // PartAdapter returns its own library update options object. The method below mutates
            // that same object, so values set there are what this getter returns afterwards.
            if (argPart is PartAdapter configuredPartDataProvider)
            {
                return configuredPartDataProvider.GetLibraryUpdatePartOptions();
            }
            return origHelper.Part_GetLibraryUpdatePartOptions(argPart);
        }

        public void Part_UpdateLibraryOptionsAndDeleteLibPart(IPart argPart, string argNewLibFullIdentifier, string argNewDesignItemID, string argNewSymbolLibraryPath, string argNewSymbolReference, string argNewLifeCycleState, string argNewFootprint)
        {
            if (argPart is PartAdapter partAdapter)
            {
                // All six new library values are written into the part's own options object before
                // the change state is reset.
                var libraryUpdateOptions = partAdapter.GetLibraryUpdatePartOptions();
                libraryUpdateOptions.SetNewLibFullIdentifier(argNewLibFullIdentifier);
                libraryUpdateOptions.SetNewDesignItemID(argNewDesignItemID);
                libraryUpdateOptions.SetNewSymbolLibraryPath(argNewSymbolLibraryPath);
                libraryUpdateOptions.SetNewSymbolReference(argNewSymbolReference);
                libraryUpdateOptions.SetNewLifeCycleState(argNewLifeCycleState);
                libraryUpdateOptions.SetNewFootprint(argNewFootprint);
                // Both "created" flags are set to false, and both change collections are emptied
                // in the same step. A later reader therefore finds neither the flags set nor any
                // stored parameter or model changes.
                libraryUpdateOptions.SetCreatedParamChanges(false);
                libraryUpdateOptions.SetCreatedModelChanges(false);
                partAdapter.GetParameterChanges().Clear();
                partAdapter.ModelChanges.Clear();
                // finally prevent update of part from library
                libraryUpdateOptions.SetLibraryPart(null);
                return;
            }
            else
            {
                // Non-PartAdapter parts, and null, need an installed helper for the same update.
                origHelper.Part_UpdateLibraryOptionsAndDeleteLibPart(argPart, argNewLibFullIdentifier, argNewDesignItemID,
                    argNewSymbolLibraryPath, argNewSymbolReference, argNewLifeCycleState, argNewFootprint);
            }
        }

        public IModelChanges Part_GetModelChanges(IPart argPart)
        {
            // ?? triggers whenever the left side is null. This covers a part that is not a
            // PartAdapter and also a PartAdapter whose ModelChanges is null; both then go to the
            // guarded fallback.
            return (argPart as PartAdapter)?.ModelChanges ?? origHelper?.Part_GetModelChanges(argPart);
        }

        public bool Part_GetNewDesignatorLocked(IPart argPart)
        {
            // Only PartAdapter answers; other parts report an unlocked designator.
            return (argPart as PartAdapter)?.GetNewDesignatorLocked() ?? false;
        }

        public string Part_GetOldDesignator(IPart argPart)
        {
            // The old designator is null for parts that are not PartAdapter.
            return (argPart as PartAdapter)?.GetAnnotationOptions().OldDesignator;
        }

        public bool Part_GetOldHasDesignatorRecord(IPart argPart)
        {
            return (argPart as PartAdapter)?.GetAnnotationOptions().OldHasDesignatorRecord ?? false;
        }

        public string Part_GetOldPhysicalDesignator(IPart argPart)
        {
            return (argPart as PartAdapter)?.GetAnnotationOptions().OldPhysicalDesignator;
        }

        public string Part_GetUniqueIdName(IPart part)
        {
            // This does no adapter test: the part answers for itself. A null part is not guarded
            // against.
            return part.DM_UniqueIdName();
        }

        public bool Part_HasUniqueId(IPart part)
        {
            // Example: "$$$" gives false, "" or null gives false, and any other text gives true.
            const string NULL_ID = "$$$";
            string id = part.DM_UniqueIdName();
            return id != NULL_ID && !string.IsNullOrEmpty(id);
        }

        public bool Part_OldHasDesignatorRecord(IPart part)
        {
            if (part is PartAdapter partAdapter)
            {
                // PartAdapter answers from its annotation options. Other parts need an installed
                // helper, unlike the guarded Part_GetOldHasDesignatorRecord above.
                return partAdapter.GetAnnotationOptions().OldHasDesignatorRecord;
            }
            return origHelper.Part_OldHasDesignatorRecord(part);
        }

        public string Part_SchEntity_SimpleCalculatedString(IPart part)
        {
            if (part is PartAdapter partAdapter)
            {
                // PartAdapter builds its simple calculated string itself. Other parts need an
                // installed helper.
                return partAdapter.GetSimpleCalculatedString();
            }
            return origHelper.Part_SchEntity_SimpleCalculatedString(part);
        }

        public void Part_SetBandId(IPart argPart, int argValue)
        {
            if (argPart is PartAdapter partAdapter)
            {
                // GetAnnotationOptions must return a reference type, since C# rejects assigning to
                // a member of a struct returned by a call. The write therefore lands in the object
                // that call returns.
                partAdapter.GetAnnotationOptions().BandId = argValue;
            }
            else
            {
                origHelper?.Part_SetBandId(argPart, argValue);
            }
        }

        public void Part_SetCalculatedDesignator(IPart argPart, string argValue)
        {
            if (argPart is PartAdapter partAdapter)
            {
                // Designator setters in this group write to PartAdapter and otherwise use the
                // guarded fallback, so with no helper they do nothing for other part types.
                partAdapter.SetCalculatedDesignator(argValue);
            }
            else
            {
                origHelper?.Part_SetCalculatedDesignator(argPart, argValue);
            }
        }

        public void Part_SetDesignatorLocked(IPart argPart, bool argValue)
        {
            if (argPart is PartAdapter partAdapter)
            {
                partAdapter.SetDesignatorLocked(argValue);
            }
            else
            {
                origHelper?.Part_SetDesignatorLocked(argPart, argValue);
            }
        }

        public void Part_SetHasDesignatorRecord(IPart argPart, bool argValue)
        {
            if (argPart is PartAdapter partAdapter)
            {
                // This writes to the same annotation object that Part_GetHasDesignatorRecord
                // reads, so a set followed by a get round-trips for a PartAdapter.
                partAdapter.GetAnnotationOptions().HasDesignatorRecord = argValue;
            }
            else
            {
                origHelper?.Part_SetHasDesignatorRecord(argPart, argValue);
            }
        }

        public void Part_SetLogicalDesignator(IPart argPart, string argValue)
        {
            if (argPart is PartAdapter partAdapter)
            {
                partAdapter.SetLogicalDesignator(argValue);
            }
            else
            {
                origHelper?.Part_SetLogicalDesignator(argPart, argValue);
            }
        }

        public void Part_SetNewDesignator(IPart argPart, string argValue)
        {
            if (argPart is PartAdapter partAdapter)
            {
                // There is no matching new-designator getter in this class; the value is stored in
                // the part's annotation options.
                partAdapter.GetAnnotationOptions().NewDesignator = argValue;
            }
            else
            {
                origHelper?.Part_SetNewDesignator(argPart, argValue);
            }
        }

        public void Part_SetOldDesignator(IPart argPart, string argValue)
        {
            if (argPart is PartAdapter partAdapter)
            {
                partAdapter.GetAnnotationOptions().OldDesignator = argValue;
            }
            else
            {
                origHelper?.Part_SetOldDesignator(argPart, argValue);
            }
        }

        public void Part_SetOldHasDesignatorRecord(IPart argPart, bool argValue)
        {
            if (argPart is PartAdapter partAdapter)
            {
                partAdapter.GetAnnotationOptions().OldHasDesignatorRecord = argValue;
            }
            else
            {
                origHelper?.Part_SetOldHasDesignatorRecord(argPart, argValue);
            }
        }

        public void Part_SetOldPhysicalDesignator(IPart argPart, string argValue)
        {
            if (argPart is PartAdapter partAdapter)
            {
                partAdapter.GetAnnotationOptions().OldPhysicalDesignator = argValue;
            }
            else
            {
                origHelper?.Part_SetOldPhysicalDesignator(argPart, argValue);
            }
        }

        public void Part_SetPartIdLocked(IPart argPart, bool argValue)
        {
            if (argPart is PartAdapter partAdapter)
            {
                partAdapter.SetPartIdLocked(argValue);
            }
            else
            {
                origHelper?.Part_SetPartIdLocked(argPart, argValue);
            }
        }

        public void Part_SetUniqueIdName(IPart part, string value)
        {
            if (part is IDDMPart iddmPart)
            {
                // Any IDDMPart stores the name itself, which Part_GetUniqueIdName and
                // Part_HasUniqueId later read through DM_UniqueIdName. Other parts need an
                // installed helper.
                iddmPart.SetUniqueIdName(value);
            }
            else
            {
                origHelper.Part_SetUniqueIdName(part, value);
            }
        }

        public void Part_SetUniqueIdPath(IPart part, string value)
        {
            if (part is IDDMPart iddmPart)
            {
                // Any IDDMPart stores the path itself. Other parts need an installed helper.
                iddmPart.SetUniqueIdPath(value);
            }
            else
            {
                origHelper.Part_SetUniqueIdPath(part, value);
            }
        }

        public void PartProperties_GetCapabilitiesByDeviceName(IPartProperties argPartProperties, ICapabilityList argCapabilities)
        {
            // This representation is not needed any more, there is no need to fill the argCapabilities
            origHelper?.PartProperties_GetCapabilitiesByDeviceName(argPartProperties, argCapabilities);
        }

        public TLocation PolyLineSchEntity_Vertex(IDMObject obj, int vertexIndex)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.PolyLineSchEntity_Vertex");
        }

        public int PolyLineSchEntity_VerticesCount(IDMObject obj)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.PolyLineSchEntity_VerticesCount");
        }

        public IDocument Project_AddAsLogicalDocument(IProject project, string documentPath)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.Project_AddAsLogicalDocument");
        }

        public void Project_Compile_UpdatePanelViews(IProject project)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.Project_Compile_UpdatePanelViews");
        }

        public void Project_CompileIfNeeded(IProject argProject, IDocument argDocument)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.Project_CompileIfNeeded");
        }

        public void Project_BeginUpdate(IProject argProject)
        {
            // Forwarded unconditionally with no adapter path, so the original helper must be
            // installed before any project update begins.
            origHelper.Project_BeginUpdate(argProject);
        }

        public void Project_EndUpdate(IProject argProject)
        {
            // Also forwarded unguarded, matching Project_BeginUpdate.
            origHelper.Project_EndUpdate(argProject);
        }

        public IDocument Project_GetImplementationDocumentByIndex(IProject project, int index)
        {
            // The counter is incremented before the comparison, so index is 1-based among valid
            // documents, and an index of 0 or below always yields null. Example: logical documents
            // [A invalid, B valid, C valid] with index 2 makes docIndex 1 at B and 2 at C, so C is
            // returned.
            int docIndex = 0;
            int logicalDocumentCount = project.DM_LogicalDocumentCount();
            for (int logicalDocIdx = 0; logicalDocIdx < logicalDocumentCount; logicalDocIdx++)
            {
                var doc = project.DM_LogicalDocuments(logicalDocIdx);
                if (Project_IsValidImplementationDocument(project, doc))
                {
                    docIndex++;
                    if (docIndex == index)
                    {
                        return doc;
                    }
                }
            }

            // null also results when fewer valid implementation documents exist than the requested
            // index.
            return null;
        }

        public Changes.Interfaces.TModificationLevel Project_GetModificationLevel(IProject project, TModificationKind modificationKind)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.Project_GetModificationLevel");
        }

        public bool Project_IsValidImplementationDocument(IProject project, IDocument document)
        {
            // A null project or document is never a valid pairing.
            if (project == null || document == null)
            {
                return false;
            }
            TWorkspaceObjectId projectObjKind = project.DM_ObjectKind();
            TWorkspaceObjectId documentObjKind = document.DM_ObjectKind();
            // Validity depends on both object kinds together. The same document kind can be
            // accepted under one project kind and rejected under the other. Example: document kind
            // 17 is valid under project kind 4 but not under 131, while 34 is valid under both.
            switch ((int)projectObjKind)
            {
                case 4:
                    switch ((int)documentObjKind)
                    {
                        case 17:
                        case 20:
                        case 21:
                        case 22:
                        case 29:
                        case 34:
                        case 176:
                            return true;
                        default:
                            return false;
                    }
                case 131:
                    switch ((int)documentObjKind)
                    {
                        case 34:
                        case 133:
                        case 134:
                            return true;
                        default:
                            return false;
                    }
                default:
                    // Any project kind other than the two listed accepts no documents.
                    return false;
            }
        }

        public Rt_Schematic.ISch_Lib Project_GetVariantSchLibrary(IProject argProject)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.Project_GetVariantSchLibrary");
        }

        public string Room_ComponentClassId(IRoom room)
        {
            if (room is IDDMRoom iddmRoom)
            {
                // IDDMRoom answers its component class id directly. Other rooms need an installed
                // helper.
                return iddmRoom.GetComponentClassId();
            }
            return origHelper.Room_ComponentClassId(room);
        }

        public bool Room_HasComponentClass(IRoom room)
        {
            if (room is IDDMRoom iddmRoom)
            {
                // IDDMRoom reports whether it has a component class. Other rooms use the unguarded
                // fallback.
                return iddmRoom.HasComponentClass();
            }
            return origHelper.Room_HasComponentClass(room);
        }

        public bool Rule_GetDefinedByLogicalDocument(IRule rule)
        {
            if (rule is RuleAdapter ruleAdapter)
            {
                // RuleAdapter keeps its own flag, which Rule_SetDefinedByLogicalDocument writes.
                // Other rules need an installed helper.
                return ruleAdapter.GetDefinedByLogicalDocument();
            }

            return origHelper.Rule_GetDefinedByLogicalDocument(rule);
        }

        /// <summary>
        /// The original helper is called only for rules that are not RuleAdapter. That call throws
        /// if no original helper has been set.
        /// </summary>
        public void Rule_SetDefinedByLogicalDocument(IRule rule, bool value)
        {
            if (rule is RuleAdapter ruleAdapter)
            {
                ruleAdapter.SetDefinedByLogicalDocument(value);
            }
            else
            {
                // This runs only for rules that are not RuleAdapter.
                origHelper.Rule_SetDefinedByLogicalDocument(rule, value);
            }
        }

        public string SchEntity_IdentifierString(IDMObject obj)
        {
            if (obj is BaseAdapter baseAdapter)
            {
                // Any BaseAdapter builds its identifier string itself. Other objects need an
                // installed helper.
                return baseAdapter.IdentifierString();
            }
            return origHelper.SchEntity_IdentifierString(obj);
        }

        public bool SchEntity_IsGraphicalObject(IDMObject obj)
        {
            if (obj is IDDMObject iddmObject)
            {
                // An IDDMObject is graphical when its object id is a member of
                // RtSchematicExt.SpatialObjectsSet. The polygon test below uses PolygonObjectsSet
                // in the same way.
                return RtSchematicExt.SpatialObjectsSet.Contains(iddmObject.GetObjectId());
            }
            return origHelper.SchEntity_IsGraphicalObject(obj);
        }

        public bool SchEntity_IsPolygonObject(IDMObject obj)
        {
            if (obj is IDDMObject iddmObject)
            {
                return RtSchematicExt.PolygonObjectsSet.Contains(iddmObject.GetObjectId());
            }
            return origHelper.SchEntity_IsPolygonObject(obj);
        }

        public bool SchEntity_IsPolyLine(IDMObject obj)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.SchEntity_IsPolyLine");
        }

        public Rt_Schematic.TObjectId SchEntity_ObjectId(IDMObject obj)
        {
            if (obj is IDDMObject iddmObject)
            {
                // GetSourceObject is dereferenced without a null check, so this needs an
                // IDDMObject that HasSchEntity would report as true.
                return iddmObject.GetSourceObject().GetObjectID();
            }
            return origHelper.SchEntity_ObjectId(obj);
        }

        public Rt_Schematic.TUnit SchEntityDisplayUnit(IDocument document)
        {
            if (document is IDDMObject iddmObject)
            {
                // A document is tested as IDDMObject, and its display unit comes from a source
                // object that is an ISchDataSheet. Otherwise the literal 0, which converts
                // implicitly to the unit enum, is returned.
                return (iddmObject.GetSourceObject() as ISchDataSheet)?.GetDisplayUnit() ?? 0;
            }
            return origHelper.SchEntityDisplayUnit(document);
        }

        public string SdFunctionalBlock_Source(IDM_SystemDesignObject block)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.SdFunctionalBlock_Source");
        }

        public string SdFunctionalBlock_Title(IDM_SystemDesignObject block)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.SdFunctionalBlock_Title");
        }

        public void SetOriginalImplementation(IDMObjectHelper originalHelper)
        {
            // Installs or replaces the fallback. Passing null disables every fallback again:
            // guarded ones return defaults and unguarded ones cannot be reached safely.
            origHelper = originalHelper;
        }

        public ILibraryUpdatePartOptions SheetSymbol_GetLibraryUpdatePartOptions(ISheetSymbol argSheetSymbol)
        {
            if (argSheetSymbol is SheetSymbolAdapter sheetSymbolAdapter)
            {
                // SheetSymbolAdapter returns its own library update options adapter. Other sheet
                // symbols need an installed helper.
                return sheetSymbolAdapter.GetLibraryUpdatePartOptionsAdapter();
            }
            return origHelper.SheetSymbol_GetLibraryUpdatePartOptions(argSheetSymbol);
        }

        public bool SheetSymbol_IsMultiChannelExpansion(ISheetSymbol argSheetSymbol)
        {
            if (argSheetSymbol is SheetSymbolAdapter sheetSymbolAdapter)
            {
                // A sheet symbol counts as a multi-channel expansion exactly when its IsRepeat
                // flag is set.
                return sheetSymbolAdapter.IsRepeat;
            }
            return origHelper.SheetSymbol_IsMultiChannelExpansion(argSheetSymbol);
        }

        public int SystemDesignDocument_ModuleCount(IDocument systemDesignDocument)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.SystemDesignDocument_ModuleCount");
        }

        public IDM_SystemDesignModule SystemDesignDocument_Modules(IDocument systemDesignDocument, int moduleIndex)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.SystemDesignDocument_Modules");
        }

        public int SystemDesignDocument_HarnessCount(IDocument argSystemDesignDocument)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.SystemDesignDocument_HarnessCount");
        }

        public IDM_SystemDesignHarnessDefinition SystemDesignDocument_Harness(IDocument argSystemDesignDocument, int argHarnessIndex)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.SystemDesignDocument_Harness");
        }

        public int SystemDesignModule_PartCount(IDM_SystemDesignModule module)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.SystemDesignModule_PartCount");
        }

        public IPart SystemDesignModule_Parts(IDM_SystemDesignModule module, int partIndex)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.SystemDesignModule_Parts");
        }

        public IComponent SystemDesignModuleEntry_Component(IDM_SystemDesignModuleEntry entry)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.SystemDesignModuleEntry_Component");
        }

        public bool SystemDesignModuleEntry_IsSystem(IDM_SystemDesignModuleEntry entry)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.SystemDesignModuleEntry_IsSystem");
        }

        public string SystemDesignObject_UniqueIdName(IDM_SystemDesignObject obj)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.SystemDesignObject_UniqueIdName");
        }

        public bool ViolationManager_ContainsViolationsGreaterThanOrEqualToLevel(IProject project, TErrorLevel errorLevel)
        {
            // The violations manager is looked up by project full path on each call. The fallback
            // runs only when the compilator returns no manager.
            IViolationsManager violationsManager = Sch.Base.Utils.IoCProvider.Resolve<ISchDynamicCompilatorExt>().GetViolationsManager(project.DM_ProjectFullPath());
            if (violationsManager != null)
            {
                // Suppressed violations never count. Example: with a single violation at or above
                // errorLevel that is suppressed, the result is false. An empty violation list also
                // gives false.
                return violationsManager.GetViolations().Any(v => v.DM_ErrorLevel() >= errorLevel && !v.DM_IsSuppressed());
            }
            return origHelper.ViolationManager_ContainsViolationsGreaterThanOrEqualToLevel(project, errorLevel);
        }

        public void ViolationManager_ExportToMessagesPanel(IProject project, bool showMessagePanel)
        {
            IViolationsManager violationsManager = Sch.Base.Utils.IoCProvider.Resolve<ISchDynamicCompilatorExt>().GetViolationsManager(project.DM_ProjectFullPath());
            if (violationsManager != null)
            {
                // The workspace is optional. If the manager exists but no workspace resolves,
                // nothing is exported and origHelper is not called.
                var workspace = Sch.Base.Utils.IoCProvider.ResolveOptional<IWorkspace>();
                if (workspace != null)
                {
                    // The messages manager is wrapped for the duration of the block and released
                    // by the using declaration when the block ends, after PopulateMessagesManager
                    // returns.
                    using var messagesManager = new Sch.Base.Utils.ComWrapperExt<IDXPMessagesManager>(workspace.DM_MessagesManager(), workspace);
                    violationsManager.PopulateMessagesManager(messagesManager.Value, showMessagePanel);
                }
            }
            else
            {
                origHelper.ViolationManager_ExportToMessagesPanel(project, showMessagePanel);
            }
        }

        // For ScreeningHistory in diagram compare
        public bool WasSelected(IProject argProject, IDMObject argObject)
        {
            throw new NotImplementedException("Not implemented: DMObjectHelperAdapter.WasSelected");
        }
        #region Adapters implementation

        public RT_PCB.TObjectId PcbEntity_ObjectId([In, MarshalAs(UnmanagedType.Interface)] IDMObject argObject)
        {
            // For these COM-marshalled members the adapter path is never taken; each one only
            // forwards. Without a helper, ?. and ?? default give the default enum value.
            return origHelper?.PcbEntity_ObjectId(argObject) ?? default;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string PcbEntity_Identifier([In, MarshalAs(UnmanagedType.Interface)] IDMObject argObject)
        {
            // With no helper installed, the identifier is an empty string rather than null.
            return origHelper?.PcbEntity_Identifier(argObject) ?? string.Empty;
        }

        public TV6_Layer PcbEntity_Layer([In, MarshalAs(UnmanagedType.Interface)] IDMObject argObject)
        {
            return origHelper?.PcbEntity_Layer(argObject) ?? default;
        }

        public void CreatePCBEntity([In, MarshalAs(UnmanagedType.Interface)] IDMObject argObject, [In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPcbObject)
        {
            // PCB and schematic entity creation happen only inside the original helper; without
            // one these calls do nothing.
            origHelper?.CreatePCBEntity(argObject, argPcbObject);
        }

        public void CreateSCHEntity([In, MarshalAs(UnmanagedType.Interface)] IDMObject argObject, [In, MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_BasicContainer argSchObject, [MarshalAs(UnmanagedType.I1)] bool argElaborated)
        {
            origHelper?.CreateSCHEntity(argObject, argSchObject, argElaborated);
        }

        public void Document_SetSheetSize([In, MarshalAs(UnmanagedType.Interface)] IDocument argDocument, int argX, int argY)
        {
            // Sheet size, zones and old sheet values are also set only through the original
            // helper, whatever the document type.
            origHelper?.Document_SetSheetSize(argDocument, argX, argY);
        }

        public void Document_SetSheetZones([In, MarshalAs(UnmanagedType.Interface)] IDocument argDocument, int argX, int argY)
        {
            origHelper?.Document_SetSheetZones(argDocument, argX, argY);
        }
        public void Document_SetOldSheetValues([In, MarshalAs(UnmanagedType.Interface)] IDocument argDocument, int argNumber, int argCount)
        {
            origHelper?.Document_SetOldSheetValues(argDocument, argNumber, argCount);
        }

        public void ExternalObject_SetHash([In, MarshalAs(UnmanagedType.Interface)] IWrapper argExternalObject, int argValue)
        {
            origHelper?.ExternalObject_SetHash(argExternalObject, argValue);
        }

        #endregion
    }

}
