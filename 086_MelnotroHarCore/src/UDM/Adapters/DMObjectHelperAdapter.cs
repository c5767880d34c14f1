/*
 * Implements the IDMObjectHelper contract so that harness adapter objects are answered from their
 * own state, and every other object is forwarded to a wrapped original helper. Each handling
 * member checks the runtime type of its argument against IDDMObject, DocumentAdapterBase,
 * DocumentAdapter, PartAdapterBase or DMObjectAdapter. On a match it reads or writes data held on
 * that adapter; otherwise it calls the same member on OriginalHelper. SetOriginalImplementation
 * must run before non-harness objects can be forwarded. Many members throw NotSupportedException
 * for every argument, and a few return fixed values without consulting any object.
 */
using System;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using DMObjectInteraction.Interfaces;

using RT_Workspace;
using rt_basic;
using Rt_Schematic;
using RT_PCB;
using RT_ClientServerInterface;
using RT_SystemDesign.ECO;
using Rt_TreeListAdapter;
using Changes.Interfaces;
using Comparators.Interfaces;

namespace Melnotro.Har.Core.UDM.Adapters
{
    /// <summary>
    /// Adapter for the DMObjectHelper interface that allows Harness documents to be explicitly handled.
    /// </summary>
    public class DMObjectHelperAdapter : IDMObjectHelper
    {
        /// <summary>
        /// The fallback implementation that receives every call the adapter does not handle itself.
        /// It is null until SetOriginalImplementation runs, and most forwarding members guard it
        /// with ?. and then substitute a default result.
        /// </summary>
        private IDMObjectHelper OriginalHelper { get; set; }

        /// <summary>
        /// Sets the original helper implementation.
        /// </summary>
        public void SetOriginalImplementation(IDMObjectHelper originalHelper)
        {
            // Overwrites any earlier helper. Passing null turns off forwarding, so the guarded
            // members return their defaults or do nothing.
            OriginalHelper = originalHelper;
        }

        /// <summary>
        /// Harness objects report their own comparison validity through IDDMObject. Any other
        /// object goes to the original helper, and the result is false when no helper has been set.
        /// </summary>
        public bool IsValidForComparision(IDMObject obj)
        {
            // HarnessDocument is IDDMObject - delegate to it
            if (obj is IDDMObject ddmObj)
                return ddmObj.IsValidForComparision();
            return OriginalHelper?.IsValidForComparision(obj) ?? false;
        }

        /// <summary>
        /// Throws for every object, harness or not. This member never forwards, so a caller asking
        /// for a schematic object's location through this adapter gets the exception as well.
        /// </summary>
        public TLocation GetLocation(IDMObject obj)
        {
            // No harness implementation exists currently
            throw new NotSupportedException();
        }

        /// <summary>
        /// An IDDMObject counts its own members. For other objects the count comes from the
        /// original helper, or is 0 without one, so a caller looping from 0 to the count sees no
        /// members.
        /// </summary>
        public int MemberCount(IDMObject obj)
        {
            // HarnessDocument is IDDMObject - delegate to it
            if (obj is IDDMObject ddmObj)
                return ddmObj.MemberCount();
            return OriginalHelper?.MemberCount(obj) ?? 0;
        }

        /// <summary>
        /// The member the DDM object returns is cast with as, so a member that does not implement
        /// IDMObject comes back as null rather than throwing. Any check on the index is left to the
        /// DDM object or to the original helper.
        /// </summary>
        public IDMObject GetMemberObject(IDMObject obj, int index)
        {
            // HarnessDocument is IDDMObject - delegate to it
            if (obj is IDDMObject ddmObj)
                return ddmObj.GetMemberObject(index) as IDMObject;
            return OriginalHelper?.GetMemberObject(obj, index);
        }

        /// <summary>
        /// A harness object counts as having a schematic entity exactly when GetSourceObject
        /// returns a non-null object.
        /// </summary>
        public bool HasSchEntity(IDMObject obj)
        {
            // Harness is IDDMObject - delegate to it
            if (obj is IDDMObject ddmObj)
                return ddmObj.GetSourceObject() != null;
            // There is no null-conditional here, so the original helper must be set before this
            // member is called with a non-harness object.
            return OriginalHelper.HasSchEntity(obj);
        }

        /// <summary>
        /// This member and the other SchEntity_ queries below throw for every object, including
        /// non-harness ones, because none of them forwards.
        /// </summary>
        public Rt_Schematic.TObjectId SchEntity_ObjectId(IDMObject obj)
        {
            throw new NotSupportedException();
        }

        public string SchEntity_IdentifierString(IDMObject obj)
        {
            throw new NotSupportedException();
        }

        public bool SchEntity_IsGraphicalObject(IDMObject obj)
        {
            throw new NotSupportedException();
        }

        public bool SchEntity_IsPolygonObject(IDMObject obj)
        {
            throw new NotSupportedException();
        }

        public bool SchEntity_IsPolyLine(IDMObject obj)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The DDM object is cast back to IDMObject to read its PCB handle. A null or empty handle
        /// means no PCB entity, and any other string means one exists.
        /// </summary>
        public bool HasPcbEntity(IDMObject obj)
        {
            // HarnessDocument is IDDMObject - delegate to it
            if (obj is IDDMObject ddmObj)
                return !string.IsNullOrEmpty(((IDMObject)ddmObj).DM_PcbHandle());
            // Like HasSchEntity, this call needs the original helper to be set for non-harness
            // objects, because it is not null-guarded.
            return OriginalHelper.HasPcbEntity(obj);
        }

        /// <summary>
        /// Throws for every project and object. The poly-line queries that follow behave the same
        /// way.
        /// </summary>
        public bool WasSelected(IProject project, IDMObject obj)
        {
            throw new NotSupportedException();
        }

        public int PolyLineSchEntity_VerticesCount(IDMObject obj)
        {
            throw new NotSupportedException();
        }

        public TLocation PolyLineSchEntity_Vertex(IDMObject obj, int vertexIndex)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// A DocumentAdapterBase is skipped without any action, and every other document is reset
        /// by the original helper when one is set.
        /// </summary>
        public void Document_Reset(IDocument document)
        {
            // Harness document doesn't need reset - it's a view
            if (!(document is DocumentAdapterBase))
                OriginalHelper?.Document_Reset(document);
        }

        /// <summary>
        /// A DocumentAdapterBase compiles itself through DM_Compile, and only other documents reach
        /// the original helper. Document_Reset and Document_Elaborate skip the same documents that
        /// this method compiles.
        /// </summary>
        public void Document_Compile(IDocument document)
        {
            // Harness document delegates to project's compile
            if (document is DocumentAdapterBase adapter)
                adapter.DM_Compile();
            else
                OriginalHelper?.Document_Compile(document);
        }

        /// <summary>
        /// Follows the same rule as Document_Reset: DocumentAdapterBase documents are left alone
        /// and all others are forwarded.
        /// </summary>
        public void Document_Elaborate(IDocument document)
        {
            // Harness document doesn't need elaborate - it's a view
            if (!(document is DocumentAdapterBase))
                OriginalHelper?.Document_Elaborate(document);
        }

        /// <summary>
        /// Throws for every document, so the combined reset, compile and elaborate step is not
        /// available through this adapter even for non-harness documents. Callers must use the
        /// three separate members instead.
        /// </summary>
        public void Document_ResetCompileElaborate(IDocument document)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns false for every document without consulting the original helper, so no document
        /// is ever reported as a device sheet through this adapter.
        /// </summary>
        public bool Document_IsDeviceSheet(IDocument document)
        {
            return false;
        }

        /// <summary>
        /// Both out parameters are set to empty strings before returning false, because C# requires
        /// every out parameter to be assigned on each return path.
        /// </summary>
        public bool Document_IsManagedDeviceSheet(IDocument document, out string revisionGuid, out string revisionName)
        {
            revisionGuid = string.Empty;
            revisionName = string.Empty;
            return false;
        }

        /// <summary>
        /// The physical room name, designator path and variant list creation members throw for
        /// every document.
        /// </summary>
        public void Document_SetPhysicalRoomName(IDocument document, string value)
        {
            throw new NotSupportedException();
        }

        public string Document_GetDesignatorPath_AsNames(IDocument document)
        {
            throw new NotSupportedException();
        }

        public void Document_MatchingVariantComponentList_Create(IDocument document)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Creating the matching variant component list throws, but clearing it is allowed. For a
        /// DocumentAdapterBase the clear is a no-op, and other documents are forwarded.
        /// </summary>
        public void Document_MatchingVariantComponentList_Clear(IDocument document)
        {
            if (!(document is DocumentAdapterBase))
                OriginalHelper?.Document_MatchingVariantComponentList_Clear(document);
        }

        /// <summary>
        /// Throws for every document.
        /// </summary>
        public bool Document_IsFileLessEditing(IDocument document)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reading or writing a part's unique id name or path throws for every part, whether it is
        /// a harness part or not.
        /// </summary>
        public string Part_GetUniqueIdName(IPart part)
        {
            throw new NotSupportedException();
        }

        public void Part_SetUniqueIdName(IPart part, string value)
        {
            throw new NotSupportedException();
        }

        public void Part_SetUniqueIdPath(IPart part, string value)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reports no unique id for every part, without forwarding, which matches the unique id
        /// members above that refuse to read or write one.
        /// </summary>
        public bool Part_HasUniqueId(IPart part)
        {
            return false;
        }

        /// <summary>
        /// For a harness part, the designator lock flag is stored in the adapter's
        /// PartAnnotationOptions, the same object that later holds the band id and the old and new
        /// designators.
        /// </summary>
        public void Part_SetDesignatorLocked(IPart part, bool value)
        {
            if (part is PartAdapterBase adapter)
                adapter.PartAnnotationOptions.DesignatorLocked = value;
            else
                OriginalHelper?.Part_SetDesignatorLocked(part, value);
        }

        /// <summary>
        /// Unlike the other part setters, the part id lock is written to the part's source
        /// component rather than to PartAnnotationOptions. The source object goes through
        /// ISchDataHarnessComponent and then ISchDataComponent. If either as-cast fails or there is
        /// no source object, the ?. turns the call into a no-op with no error.
        /// </summary>
        public void Part_SetPartIdLocked(IPart part, bool value)
        {
            if (part is PartAdapterBase adapter)
                ((adapter.GetSourceObject() as ISchDataHarnessComponent)
                    as ISchDataComponent)?.SetPartIdLocked(value);
            else
                OriginalHelper?.Part_SetPartIdLocked(part, value);
        }

        /// <summary>
        /// Stores the old designator on the harness part, where Part_GetOldDesignator later reads
        /// it back.
        /// </summary>
        public void Part_SetOldDesignator(IPart part, string value)
        {
            if (part is PartAdapterBase adapter)
                adapter.PartAnnotationOptions.OldDesignator = value;
            else
                OriginalHelper?.Part_SetOldDesignator(part, value);
        }

        /// <summary>
        /// Stores the new designator in PartAnnotationOptions. No getter for the new designator is
        /// defined in this class.
        /// </summary>
        public void Part_SetNewDesignator(IPart part, string value)
        {
            if (part is PartAdapterBase adapter)
                adapter.PartAnnotationOptions.NewDesignator = value;
            else
                OriginalHelper?.Part_SetNewDesignator(part, value);
        }

        /// <summary>
        /// The physical, calculated and logical designator members and the designator record flags
        /// all throw for every part.
        /// </summary>
        public void Part_SetOldPhysicalDesignator(IPart part, string value)
        {
            throw new NotSupportedException();
        }

        public void Part_SetCalculatedDesignator(IPart part, string value)
        {
            throw new NotSupportedException();
        }

        public void Part_SetHasDesignatorRecord(IPart part, bool value)
        {
            throw new NotSupportedException();
        }

        public bool Part_OldHasDesignatorRecord(IPart part)
        {
            throw new NotSupportedException();
        }

        public void Part_SetOldHasDesignatorRecord(IPart part, bool value)
        {
            throw new NotSupportedException();
        }

        public void Part_SetLogicalDesignator(IPart part, string value)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Stores the band id in PartAnnotationOptions, where Part_GetBandId reads it back. No
        /// range check is applied to the value.
        /// </summary>
        public void Part_SetBandId(IPart part, int bandId)
        {
            if (part is PartAdapterBase adapter)
                adapter.PartAnnotationOptions.BandId = bandId;
            else
                OriginalHelper?.Part_SetBandId(part, bandId);
        }

        /// <summary>
        /// Returns the adapter's own ModelChangesAdapter instance. Because
        /// Part_UpdateLibraryOptionsAndDeleteLibPart clears that same instance, a caller holding
        /// this reference sees it become empty after that call.
        /// </summary>
        public IModelChanges Part_GetModelChanges(IPart part)
        {
            if (part is PartAdapterBase adapter)
                return adapter.ModelChangesAdapter;
            return OriginalHelper?.Part_GetModelChanges(part);
        }

        /// <summary>
        /// Returns the adapter's own LibraryUpdatePartOptionsAdapter, the same object that
        /// Part_UpdateLibraryOptionsAndDeleteLibPart fills in.
        /// </summary>
        public ILibraryUpdatePartOptions Part_GetLibraryUpdatePartOptions(IPart part)
        {
            if (part is PartAdapterBase adapter)
                return adapter.LibraryUpdatePartOptionsAdapter;
            return OriginalHelper?.Part_GetLibraryUpdatePartOptions(part);
        }

        /// <summary>
        /// For a harness part, the six new library values are written into the part's update
        /// options. The stored changes are then discarded and the library part is detached.
        /// Non-harness parts receive the same seven arguments through the original helper.
        /// </summary>
        public void Part_UpdateLibraryOptionsAndDeleteLibPart(IPart part, string newLibFullIdentifier, string newDesignItemID,
            string newSymbolLibraryPath, string newSymbolReference, string newLifeCycleState, string newFootprint)
        {
            if (part is PartAdapterBase adapter)
            {
                // Each setter takes its argument unchanged. No value is checked for null or empty
                // here, so an empty footprint, for example, is stored as empty.
                var opts = adapter.LibraryUpdatePartOptionsAdapter;
                opts.SetNewLibFullIdentifier(newLibFullIdentifier);
                opts.SetNewDesignItemID(newDesignItemID);
                opts.SetNewSymbolLibraryPath(newSymbolLibraryPath);
                opts.SetNewSymbolReference(newSymbolReference);
                opts.SetNewLifeCycleState(newLifeCycleState);
                opts.SetNewFootprint(newFootprint);
                // Both created flags are set to false and both change collections are emptied in
                // the same step. After the call, the options report no created parameter or model
                // changes and the part holds none.
                opts.SetCreatedParamChanges(false);
                opts.SetCreatedModelChanges(false);
                adapter.ParameterChangesAdapter.Clear();
                adapter.ModelChangesAdapter.Clear();
                // The library part reference is cleared last, after the options and change lists
                // have been reset, which leaves the part with new library values and no library
                // part attached.
                opts.SetLibraryPart(null);
            }
            else
            {
                // All six new values are passed through in their original order. When no helper is
                // set, nothing happens for non-harness parts.
                OriginalHelper?.Part_UpdateLibraryOptionsAndDeleteLibPart(part,
                    newLibFullIdentifier, newDesignItemID,
                    newSymbolLibraryPath, newSymbolReference,
                    newLifeCycleState, newFootprint);
            }
        }

        /// <summary>
        /// Throws for every part.
        /// </summary>
        public string Part_SchEntity_SimpleCalculatedString(IPart part)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The capability, physical component and net item members in this group throw for every
        /// argument.
        /// </summary>
        public void PartProperties_GetCapabilitiesByDeviceName(IPartProperties partProperties, ICapabilityList capabilities)
        {
            throw new NotSupportedException();
        }

        public void Component_PhysicalComponentsClear(IComponent component)
        {
            throw new NotSupportedException();
        }

        public void Component_PhysicalComponentsAdd(IComponent component, IComponent physicalComponent)
        {
            throw new NotSupportedException();
        }

        public void NetItem_SetId(INetItem netItem, string value)
        {
            throw new NotSupportedException();
        }
        public string NetItem_FullNetName(INetItem netItem)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Queries on defined and selected pin functions throw for every pin and index.
        /// </summary>
        public int Pin_GetDefinedPinFunctionsCount(INetItem argPin)
        {
            throw new NotSupportedException();
        }

        public string Pin_GetDefinedPinFunction(INetItem argPin, int argIndex)
        {
            throw new NotSupportedException();
        }

        public int Pin_GetSelectedPinFunctionsCount(INetItem argPin)
        {
            throw new NotSupportedException();
        }

        public string Pin_GetSelectedPinFunction(INetItem argPin, int argIndex)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reading or setting whether a rule is defined by a logical document throws for every
        /// rule.
        /// </summary>
        public bool Rule_GetDefinedByLogicalDocument(IRule rule)
        {
            throw new NotSupportedException();
        }

        public void Rule_SetDefinedByLogicalDocument(IRule rule, bool value)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Every ExternalObject_ query and action, and the creation of external objects, throws.
        /// The only exception is ExternalObject_SetHash near the end of the class, which forwards.
        /// </summary>
        public int ExternalObject_Kind(IWrapper externalObject)
        {
            throw new NotSupportedException();
        }

        public TRect ExternalObject_BoundingRectangle(IWrapper externalObject)
        {
            throw new NotSupportedException();
        }

        public int ExternalObject_Hash(IWrapper externalObject)
        {
            throw new NotSupportedException();
        }

        public string ExternalObject_Identifier(IWrapper externalObject)
        {
            throw new NotSupportedException();
        }

        public string ExternalObject_ExtendedDescription(IWrapper externalObject)
        {
            throw new NotSupportedException();
        }

        public int ExternalObject_Layer(IWrapper externalObject)
        {
            throw new NotSupportedException();
        }

        public void ExternalObject_MoveBy(IWrapper externalObject, int deltaX, int deltaY)
        {
            throw new NotSupportedException();
        }

        public void ExternalObject_AddGroupedSchObject(IWrapper externalObject, IWrapper schObject)
        {
            throw new NotSupportedException();
        }

        public IWrapper ExternalObject_Create(IDocument document)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Collecting schematic, PCB or library hashed objects into a list throws, and the list
        /// passed in is left untouched.
        /// </summary>
        public void GetSchExternalObjects(IDocument document, IInterfaceList externalObjects)
        {
            throw new NotSupportedException();
        }

        public void GetPcbExternalObjects(IDocument document, IInterfaceList externalObjects)
        {
            throw new NotSupportedException();
        }

        public void GetSchLibHashedObjects(IDocument document, IInterfaceList hashedObjects)
        {
            throw new NotSupportedException();
        }

        public void GetPcbLibHashedObjects(IDocument document, IInterfaceList hashedObjects)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// System design object, module, harness and entry queries throw for every argument.
        /// </summary>
        public string SystemDesignObject_UniqueIdName(IDM_SystemDesignObject obj)
        {
            throw new NotSupportedException();
        }

        public int SystemDesignDocument_ModuleCount(IDocument systemDesignDocument)
        {
            throw new NotSupportedException();
        }
     
        public IDM_SystemDesignModule SystemDesignDocument_Modules(IDocument systemDesignDocument, int moduleIndex)
        {
            throw new NotSupportedException();
        }

        public int SystemDesignDocument_HarnessCount(IDocument argSystemDesignDocument)
        {
            throw new NotSupportedException();
        }

        public IDM_SystemDesignHarnessDefinition SystemDesignDocument_Harness(IDocument argSystemDesignDocument, int argHarnessIndex)
        {
            throw new NotSupportedException();
        }

        public int SystemDesignModule_PartCount(IDM_SystemDesignModule module)
        {
            throw new NotSupportedException();
        }

        public IPart SystemDesignModule_Parts(IDM_SystemDesignModule module, int partIndex)
        {
            throw new NotSupportedException();
        }

        public bool SystemDesignModuleEntry_IsSystem(IDM_SystemDesignModuleEntry entry)
        {
            throw new NotSupportedException();
        }
      
        public IComponent SystemDesignModuleEntry_Component(IDM_SystemDesignModuleEntry entry)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The system design pin and functional block queries throw for every argument.
        /// </summary>
        public bool IsSdPinInExternalNet(INetItem pin)
        {
            throw new NotSupportedException();
        }

        public string GetSdPinExternalNetName(INetItem pin)
        {
            throw new NotSupportedException();
        }

        public string SdFunctionalBlock_Title(IDM_SystemDesignObject block)
        {
            throw new NotSupportedException();
        }
       
        public string SdFunctionalBlock_Source(IDM_SystemDesignObject block)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws for every project and object kind.
        /// </summary>
        public IComparisonOption GetComparisonOptions(IProject project, TWorkspaceObjectId objectId)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// All HashedObject_ queries throw. IsHashedObject itself also throws rather than answering
        /// false, so a caller cannot use it to test an object before asking further.
        /// </summary>
        public bool IsHashedObject(IDMObject obj)
        {
            throw new NotSupportedException();
        }

        public TRect HashedObject_BoundingRectangle(IDMObject obj)
        {
            throw new NotSupportedException();
        }

        public int HashedObject_Kind(IDMObject obj)
        {
            throw new NotSupportedException();
        }

        public int HashedObject_ContainedObjectCount(IDMObject obj)
        {
            throw new NotSupportedException();
        }

        public IDMObject HashedObject_ContainedObjects(IDMObject obj, int index)
        {
            throw new NotSupportedException();
        }

        public string HashedObject_Identifier(IDMObject obj)
        {
            throw new NotSupportedException();
        }

        public string HashedObject_Description(IDMObject obj)
        {
            throw new NotSupportedException();
        }

        public int HashedObject_Hash_Total(IDMObject obj)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The hashed PCB object members, including the parameter name and value lookups by index,
        /// throw for every object.
        /// </summary>
        public bool IsHashedPcbObject(IDMObject obj)
        {
            throw new NotSupportedException();
        }

        public void HashedPcbObject_FillObjectContentParameters(IDMObject obj)
        {
            throw new NotSupportedException();
        }

        public int HashedPcbObject_PcbParameterCount(IDMObject obj)
        {
            throw new NotSupportedException();
        }

        public string HashedPcbObject_PcbParameterName(IDMObject obj, int parameterIndex)
        {
            throw new NotSupportedException();
        }

        public string HashedPcbObject_PcbParameterValue(IDMObject obj, int parameterIndex)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws for every object, while the document-kind variant further down forwards.
        /// </summary>
        public int GetImageIndexFromSchematicObject(IDMObject obj)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws for every document.
        /// </summary>
        public Rt_Schematic.TUnit SchEntityDisplayUnit(IDocument document)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Cloning throws for every object.
        /// </summary>
        public IDMObject CloneObject(IDMObject obj)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Does nothing for any object. The reference passed by ref is neither released nor set to
        /// null, so the caller's variable still points to the same object afterwards.
        /// </summary>
        public void DestroyObject(ref IDMObject obj)
        {
        }

        /// <summary>
        /// The type test here is for DMObjectAdapter, not PartAdapterBase. The adapter's own
        /// ParameterChangesAdapter is returned, which is the kind of collection
        /// Part_UpdateLibraryOptionsAndDeleteLibPart clears on part adapters.
        /// </summary>
        public IParameterChanges ParameterChanges(IDMObject obj)
        {
            if (obj is DMObjectAdapter adapter)
                return adapter.ParameterChangesAdapter;
            return OriginalHelper?.ParameterChanges(obj);
        }

        /// <summary>
        /// The differences panel and differences tree members throw for every project.
        /// </summary>
        public void BringDifferencesPanelToFront(IProject project)
        {
            throw new NotSupportedException();
        }

        public ITree GetProjectTreeViewDifferences(IProject project)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws for every sheet symbol.
        /// </summary>
        public bool SheetSymbol_IsMultiChannelExpansion(ISheetSymbol sheetSymbol)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns false for every object without forwarding, so schematic diagram pins are also
        /// reported as not being diagram pins through this adapter.
        /// </summary>
        public bool IsDiagramPin(IDMObject obj)
        {
            // Harness doesn't support diagram pins
            return false;
        }

        /// <summary>
        /// Modification level, parameter variation and owner module queries throw for every
        /// argument.
        /// </summary>
        public TModificationLevel Project_GetModificationLevel(IProject project, TModificationKind modificationKind)
        {
            throw new NotSupportedException();
        }

        public bool IsParameterVariation(IDMObject obj)
        {
            throw new NotSupportedException();
        }

        public IDM_SystemDesignModule FindOwnerModule(IDocument sdDocument, IDMObject obj)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Room component class queries and the physical document index throw for every argument.
        /// </summary>
        public bool Room_HasComponentClass(IRoom room)
        {
            throw new NotSupportedException();
        }

        public string Room_ComponentClassId(IRoom room)
        {
            throw new NotSupportedException();
        }

        public int Document_PhysicalDocumentIndex(IDocument document)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Violation manager, compile panel, compile-if-needed and project update bracketing calls
        /// all throw. As a result, Project_BeginUpdate and Project_EndUpdate cannot be paired
        /// through this adapter.
        /// </summary>
        public bool ViolationManager_ContainsViolationsGreaterThanOrEqualToLevel(IProject project, TErrorLevel errorLevel)
        {
            throw new NotSupportedException();
        }

        public void ViolationManager_ExportToMessagesPanel(IProject project, bool showMessagePanel)
        {
            throw new NotSupportedException();
        }

        public void Project_Compile_UpdatePanelViews(IProject project)
        {
            throw new NotSupportedException();
        }

        public void Project_CompileIfNeeded(IProject project, IDocument document)
        {
            throw new NotSupportedException();
        }

        public void Project_BeginUpdate(IProject project)
        {
            throw new NotSupportedException();
        }

        public void Project_EndUpdate(IProject project)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reading or writing a parameter variation's new value or new name throws for every
        /// variation.
        /// </summary>
        public string ParameterVariation_NewVariantValue(IParameterVariation parameterVariation)
        {
            throw new NotSupportedException();
        }

        public void ParameterVariation_SetNewVariantValue(IParameterVariation parameterVariation, string value)
        {
            throw new NotSupportedException();
        }

        public string ParameterVariation_NewParameterName(IParameterVariation parameterVariation)
        {
            throw new NotSupportedException();
        }

        public void ParameterVariation_SetNewParameterName(IParameterVariation parameterVariation, string value)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Pin swap ids, net creation, net name overrides and the components lookup by the given id
        /// throw for every argument.
        /// </summary>
        public string NetItemSchEntity_PartPinSwapId(INetItem netItem)
        {
            throw new NotSupportedException();
        }

        public INet CreateNet(IDocument document)
        {
            throw new NotSupportedException();
        }

        public void Net_SetOverrideNetName(INet net, string value)
        {
            throw new NotSupportedException();
        }

        public IInterfaceList GetMbaComponents(IDocument document, string superAssId)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Fetching an implementation document by index and adding a logical document throw for
        /// every project.
        /// </summary>
        public IDocument Project_GetImplementationDocumentByIndex(IProject project, int index)
        {
            throw new NotSupportedException();
        }

        public IDocument Project_AddAsLogicalDocument(IProject project, string documentPath)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Decided entirely in this adapter from the two object kinds, without forwarding. A null
        /// project or document gives false before any kind is read.
        /// </summary>
        public bool Project_IsValidImplementationDocument(IProject project, IDocument document)
        {
            if (project == null || document == null)
                return false;
            
            // Get the project and document object kinds
            TWorkspaceObjectId projectKind = project.DM_ObjectKind();
            // Both kinds are read once and compared against fixed workspace object ids.
            TWorkspaceObjectId documentKind = document.DM_ObjectKind();

            // FlexiblePCB or GenericProject projects are valid for Schematic Library and Pcb Library documents
            if (projectKind == TWorkspaceObjectId.cFlexiblePcbProject || projectKind == TWorkspaceObjectId.cGenericProject)
            {
                // Only library documents qualify. For example, a cGenericProject with an
                // eIdDocumentSCHLIB document returns true, while the same project with any
                // document kind not listed here falls through to false.
                if (documentKind == TWorkspaceObjectId.eIdDocumentSCHLIB || 
                    documentKind == TWorkspaceObjectId.eIdDocumentPCBLIB || 
                    documentKind == TWorkspaceObjectId.eIdDocumentPCBLIB)
                    return true; // Valid for library documents
            }

            // Every other combination is rejected, including library documents in projects of any
            // other kind.
            return false;
        }

        /// <summary>
        /// The variant schematic library, component class room and component configuration members
        /// throw for every argument.
        /// </summary>
        public ISch_Lib Project_GetVariantSchLibrary(IProject argProject)
        {
            throw new NotSupportedException();
        }

        public IRoom ComponentClass_Room(IComponentClass componentClass)
        {
            throw new NotSupportedException();
        }

        public void Component_AddConfigurationParameters(IComponent component)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Footprint models, associated key component ids and model data lookups throw. The out
        /// parameters of ComponentImplementation_GetModelData are never assigned, because the
        /// method throws first.
        /// </summary>
        public IComponentImplementation Component_ModelFootprint(IComponent component)
        {
            throw new NotSupportedException();
        }

        public string Component_GetAssociatedKeyComponentUniqueId(IComponent argComponent)
        {
            throw new NotSupportedException();
        }

        public void ComponentImplementation_GetModelData(IComponentImplementation componentImplementation, out string itemGUID, out string vaultGUID, out string revisionGUID)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// All ComponentImplementation_ setters, copies, replication, data file links and the
        /// creation of component implementations throw for every argument.
        /// </summary>
        public void ComponentImplementation_SetIsCurrent(IComponentImplementation componentImplementation, bool value)
        {
            throw new NotSupportedException();
        }

        public void ComponentImplementation_SetCrossProbeToModel(IComponentImplementation componentImplementation, bool value)
        {
            throw new NotSupportedException();
        }

        public void ComponentImplementation_SetSchHandle(IComponentImplementation componentImplementation, ISch_Implementation schImplementation)
        {
            throw new NotSupportedException();
        }

        public void ComponentImplementation_CopyFrom(IComponentImplementation originalImplementation, ISch_Implementation schImplementation, bool clearSCHEntity)
        {
            throw new NotSupportedException();
        }

        public IComponentImplementation ComponentImplementation_Replicate(IComponentImplementation originalImplementation, IDocument document, bool clearSCHEntity, IPart part)
        {
            throw new NotSupportedException();
        }

        public void ComponentImplementation_AddDataFileLink(IComponentImplementation componentImplementation, string entityName, string location, string fileKind)
        {
            throw new NotSupportedException();
        }

        public IComponentImplementation CreateComponentImplementation(IComponent component, string description, bool useCompLibrary, string modelName, string modelType, string portMap, bool isCurrent, bool crossProbeToModel)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Library update options are served only for parts. For sheet symbols this throws, unlike
        /// Part_GetLibraryUpdatePartOptions.
        /// </summary>
        public ILibraryUpdatePartOptions SheetSymbol_GetLibraryUpdatePartOptions(ISheetSymbol sheetSymbol)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Directive queries and net item replication and destruction throw for every argument.
        /// </summary>
        public bool Directive_IsNoERC(INetItem directive)
        {
            throw new NotSupportedException();
        }

        public IDirectiveData Directive_GetDirectiveData(INetItem directive)
        {
            throw new NotSupportedException();
        }

        public INetItem NetItem_Replicate(INetItem netItem, IDirectiveData data)
        {
            throw new NotSupportedException();
        }

        public void NetItem_Destroy(ref INetItem netItem)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The type test is for DocumentAdapter, not DocumentAdapterBase, and the value comes from
        /// the wrapped Document's CustomXZones. Other documents use the original helper, or get 0
        /// without one.
        /// </summary>
        public int Document_CustomXZones(IDocument document)
        {
            // HarnessDocument has CustomXZones property
            if (document is DocumentAdapter docAdapter)
                return docAdapter.Document.CustomXZones;
            return OriginalHelper?.Document_CustomXZones(document) ?? 0;
        }

        /// <summary>
        /// Mirrors Document_CustomXZones for the Y direction, with the same type test and the same
        /// fallback of 0.
        /// </summary>
        public int Document_CustomYZones(IDocument document)
        {
            // HarnessDocument has CustomYZones property
            if (document is DocumentAdapter docAdapter)
                return docAdapter.Document.CustomYZones;
            return OriginalHelper?.Document_CustomYZones(document) ?? 0;
        }

        /// <summary>
        /// Physical instance paths, document indexes, sheet numbers and document numbers throw for
        /// every document.
        /// </summary>
        public string Document_PhysicalInstanceUniqueIdPath(IDocument document)
        {
            throw new NotSupportedException();
        }

        public int Document_GetPhysicalDocumentIndex(IDocument document)
        {
            throw new NotSupportedException();
        }

        public string Document_GetPhysicalSheetNumber(IDocument document)
        {
            throw new NotSupportedException();
        }

        public string Document_GetPhysicalDocumentNumber(IDocument document)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Unlike Document_Compile, the test here is for DocumentAdapter. A DocumentAdapterBase
        /// that is not a DocumentAdapter is therefore forwarded to the original helper instead of
        /// compiling itself, and a DocumentAdapter runs its full DM_Compile.
        /// </summary>
        public void DoCompileComponentsOnly(IDocument document)
        {
            // Harness document delegates to project's compile
            if (document is DocumentAdapter adapter)
                adapter.DM_Compile();
            else
                OriginalHelper?.DoCompileComponentsOnly(document);
        }

        /// <summary>
        /// Reads back the band id stored by Part_SetBandId. Non-harness parts use the original
        /// helper, or get 0 when none is set.
        /// </summary>
        public int Part_GetBandId(IPart part)
        {
            if (part is PartAdapterBase adapter)
                return adapter.PartAnnotationOptions.BandId;
            return OriginalHelper?.Part_GetBandId(part) ?? 0;
        }

        /// <summary>
        /// Reads back the value stored by Part_SetOldDesignator, which is null if it was never set.
        /// Without a helper, non-harness parts also give null.
        /// </summary>
        public string Part_GetOldDesignator(IPart part)
        {
            if (part is PartAdapterBase adapter)
                return adapter.PartAnnotationOptions.OldDesignator;
            return OriginalHelper?.Part_GetOldDesignator(part);
        }

        /// <summary>
        /// The remaining designator getters throw for every part, even though the matching setters
        /// for the designator lock and old designator work.
        /// </summary>
        public string Part_GetOldPhysicalDesignator(IPart part)
        {
            throw new NotSupportedException();
        }

        public bool Part_GetNewDesignatorLocked(IPart part)
        {
            throw new NotSupportedException();
        }

        public bool Part_GetHasDesignatorRecord(IPart part)
        {
            throw new NotSupportedException();
        }

        public bool Part_GetOldHasDesignatorRecord(IPart part)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Cross-probing is forwarded for every object, including harness objects, and does nothing
        /// when no helper is set.
        /// </summary>
        public void DMObject_DoCrossProbe(IDMObject dmObject)
        {
            OriginalHelper?.DMObject_DoCrossProbe(dmObject);
        }

        /// <summary>
        /// Always forwarded, with no harness case. When no helper is set, the fixed index 62 is
        /// returned for every document kind, whatever value argIgnoreWindowKind has.
        /// </summary>
        public int GetImageIndexFromDocumentKind(string documentKind, bool argIgnoreWindowKind = false)
        {
            return OriginalHelper?.GetImageIndexFromDocumentKind(documentKind, argIgnoreWindowKind) ?? 62;
        }

        /// <summary>
        /// Cross-reference, link object, variant option, analytics and logging members throw.
        /// LogMsg therefore cannot be used to record a message through this adapter.
        /// </summary>
        public bool IsCrossRefAddedToProject(IProject project)
        {
            throw new NotSupportedException();
        }

        public INetItem GetLinkObject(IDocument document, INetItem netItem)
        {
            throw new NotSupportedException();
        }

        public void UpdateVariantOptions(IVariantOption variantOption)
        {
            throw new NotSupportedException();
        }

        public object GetAnalyticsSch()
        {
            throw new NotSupportedException();
        }

        public void LogMsg(string msg)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// System design connection counts and connection parts throw for every document and
        /// connection.
        /// </summary>
        public int SystemDesignDocument_ConnectionCount(IDocument systemDesignDocument)
        {
            throw new NotSupportedException();
        }

        public IDM_SystemDesignConnection SystemDesignDocument_Connections(IDocument systemDesignDocument, int connectionIndex)
        {
            throw new NotSupportedException();
        }

        public int SystemDesignConnection_PartCount(IDM_SystemDesignConnection connection)
        {
            throw new NotSupportedException();
        }

        public IPart SystemDesignConnection_Parts(IDM_SystemDesignConnection connection, int partIndex)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws for every project.
        /// </summary>
        public void ReportConstraintManagerFlowLicenseDowngrade(IProject argProject)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws for every project, whatever value useDebugObjectCache has.
        /// </summary>
        public void SetDDMObjectsCache(IProject project, bool useDebugObjectCache)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The PCB entity queries forward every object without a harness case. With no helper set,
        /// they return the default value of the result type, an empty identifier or the default
        /// layer.
        /// </summary>
        public RT_PCB.TObjectId PcbEntity_ObjectId(IDMObject argObject)
        {
            return OriginalHelper?.PcbEntity_ObjectId(argObject) ?? default(RT_PCB.TObjectId);
        }

        /// <summary>
        /// Returns an empty string rather than null when no helper is set.
        /// </summary>
        public string PcbEntity_Identifier(IDMObject argObject)
        {
            return OriginalHelper?.PcbEntity_Identifier(argObject) ?? string.Empty;
        }

        /// <summary>
        /// With no helper set, this returns default(TV6_Layer), the zero value of that type.
        /// </summary>
        public TV6_Layer PcbEntity_Layer(IDMObject argObject)
        {
            return OriginalHelper?.PcbEntity_Layer(argObject) ?? default(TV6_Layer);
        }

        /// <summary>
        /// The entity creation and sheet setting members from here to the end are plain
        /// pass-throughs. Each one does nothing when no original helper has been set.
        /// </summary>
        public void CreatePCBEntity(IDMObject argObject, IPCB_Primitive argPcbObject)
        {
            OriginalHelper?.CreatePCBEntity(argObject, argPcbObject);
        }

        public void CreateSCHEntity(IDMObject argObject, ISch_BasicContainer argSchObject, bool argElaborated)
        {
            OriginalHelper?.CreateSCHEntity(argObject, argSchObject, argElaborated);
        }

        /// <summary>
        /// The sheet size is forwarded for every document, including harness documents, which this
        /// method does not treat differently.
        /// </summary>
        public void Document_SetSheetSize(IDocument argDocument, int argX, int argY)
        {
            OriginalHelper?.Document_SetSheetSize(argDocument, argX, argY);
        }

        public void Document_SetSheetZones(IDocument argDocument, int argX, int argY)
        {
            OriginalHelper?.Document_SetSheetZones(argDocument, argX, argY);
        }

        public void Document_SetOldSheetValues(IDocument argDocument, int argNumber, int argCount)
        {
            OriginalHelper?.Document_SetOldSheetValues(argDocument, argNumber, argCount);
        }

        /// <summary>
        /// Setting an external object's hash is forwarded, even though ExternalObject_Hash above
        /// throws, so a hash written through this adapter cannot be read back through it.
        /// </summary>
        public void ExternalObject_SetHash(IWrapper argExternalObject, int argValue)
        {
            OriginalHelper?.ExternalObject_SetHash(argExternalObject, argValue);
        }
    }
}
