/*
 * Adapts compiled schematic and core objects to the IDMObject, IDDMObject and IDMMemberOwnerObject
 * interfaces, as the abstract base for every compilation adapter. Subclasses supply the object
 * type, owner document and object kind, and may override GetSourceObject and GetCoreObject; most
 * base members derive their answers from those: location, bounding rectangles, schematic handle,
 * object id, identifier string and cross-probe string. The parameter-changes object is created on
 * first request, or taken over from another adapter when that adapter is passed to the second
 * constructor. Two helpers gather parameters into a ParametersCollector, run FormulaEvaluatorUtils
 * over the whole set, and then read or wrap the evaluated values.
 */
using System;
using System.Collections.Generic;
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.Base.UDM.Adapters;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Base.Utils.FormulaEvaluator;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Exceptions;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Sch.Interfaces.Core;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.DataContainers;
using Melnotro.Sch.Layer2Base.Utils;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.SignalCreator.Utils;
using Rt_Schematic;
using Rt_Util;
using RT_SchDataModel;
using RT_Workspace;
using rt_basic;

namespace Melnotro.Sch.Compilation.Adapters {
    public abstract class BaseAdapter : IDDMObject, IDMObject, IDMMemberOwnerObject {
        /// <summary>
        /// Sentinel returned by DM_LocationX and DM_LocationY when there is no graphical source
        /// object; DM_LocationString checks for it to produce "Unknown".
        /// </summary>
        private const int UnknownLocation = -9999;

        /// <summary>
        /// Stays null until GetParameterChanges creates it, unless the copying constructor took the
        /// other adapter's reference, in which case both adapters use the same changes object.
        /// </summary>
        private ParameterChangesAdapter parameterChanges;

        internal abstract IDMObjectType ObjectType();

        public abstract string DM_LongDescriptorString();

        public abstract IDocument DM_OwnerDocument();

        public abstract TWorkspaceObjectId DM_ObjectKind();

        public Layer3Id Id { get; }

        protected BaseAdapter(Layer3Id id) {
            Id = id;
        }

        protected BaseAdapter(Layer3Id id, BaseAdapter objBase) : this(id) {
            // Copies the reference, which may still be null; each adapter then creates its own on
            // first use.
            parameterChanges = objBase.parameterChanges;
        }

        #region IDMObject
        /// <summary> 
        /// Returns the ParameterChangesAdapter given on creation. Creates a blank one if it wasn't provided.
        /// </summary>
        public ParameterChangesAdapter GetParameterChanges() {
            // The null-coalescing assignment caches the first instance, so later calls and
            // DM_ParameterChangesClear act on the same object.
            return parameterChanges ?? (parameterChanges = new ParameterChangesAdapter(this));
        }

        /// <summary> 
        /// Compare function for generic object.
        /// </summary>
        public static int Compare(BaseAdapter obj1, BaseAdapter obj2) {
            // Orders by nullness only: null sorts before non-null and two nulls are equal. Two
            // non-null adapters give 0, so subclass comparers such as BlanketAdapter.Compare and
            // BusAdapter.Compare fall through to their own keys.
            if (obj1 == null) {
                return obj2 == null ? 0 : -1;
            } else {
                return obj2 == null ? 1 : 0;
            }
        }

        /// <summary> 
        /// Compare owner doc filename and physical path.
        /// </summary>
        protected static int CompareOwnerDocuments(BaseAdapter obj1, BaseAdapter obj2) {
            var doc1 = obj1.DM_OwnerDocument();
            var doc2 = obj2.DM_OwnerDocument();
            // File names are compared first and physical room names break ties; if either owner
            // document is null the two count as equal.
            if (doc1 != null && doc2 != null) {
                var ret = AlphaNumericComparatorFast.CompareStr(doc1.DM_FileName(), doc2.DM_FileName());
                return (ret == 0) ? AlphaNumericComparatorFast.CompareStr(doc1.DM_PhysicalRoomName(), doc2.DM_PhysicalRoomName()) : ret;
            }
            return 0;
        }

        protected static int CompareLocations(BaseAdapter obj1, BaseAdapter obj2) {
            // Orders by X, then by Y, using plain subtraction: X values 100 and 40 give 60, so the
            // first object sorts after. Objects without a graphical source both report -9999 and
            // tie on that axis.
            var locationX = obj1.DM_LocationX() - obj2.DM_LocationX();
            return locationX == 0 ? obj1.DM_LocationY() - obj2.DM_LocationY() : locationX;
        }

        /// <summary> 
        /// The unique identifying string that can then be compared. 
        /// </summary>
        public string IdentifierString() {
            // Built from GetObjectId, so adapters without a source object are described from the
            // eFirstObjectID fallback.
            return SchematicUtils.TObjectIdToIdentifierString(GetObjectId());
        }

        #endregion

        #region Utils

        protected void CollectParametersFromSchDataContainer(List<ParameterAdapter> parameterAdapters, TObjectId ownerObjectType, IEnumerable<Melnotro.Sch.Core.Design.Parameter> parameters, ProjectData projectData, SchematicData schematicData, HierarchyPath hierarchyPath, Melnotro.Sch.Data.Project.Project.ProjectOptions projectOptions, Core.Model.Annotations annotations, IOriginalProjectProvider origProjectProvider) {
            // The collector is keyed by parameter name for the owner type and this adapter's
            // compilation type. All source parameters are evaluated together in one provider, and
            // each resulting entry is then wrapped in a new ParameterAdapter with a fresh
            // Layer3Id, owned by this adapter and appended to the caller's list.
            ParametersCollector collectedParams = new ParametersCollector(ownerObjectType, GetCompilationType());

            foreach (var p in parameters) {
                collectedParams.TryAdd(p.Name, new ParameterInfo(p, false));
            }

            FormulaEvaluatorUtils.Evaluate(new CompilationParametersProvider(collectedParams, projectData, schematicData, hierarchyPath, projectOptions, annotations, null, null, origProjectProvider));

            foreach (ParameterInfo parameterInfo in collectedParams.Map.Values) {
                parameterAdapters.Add(new ParameterAdapter(Layer3Id.Create(), parameterInfo, this, null));
            }
        }

        /// <summary>
        /// Evaluates a parameter in the context of an owner.
        /// </summary>
        protected string GetCalculatedParameterValue(IParameter parameterToCalc, TObjectId ownerType, IEnumerable<ParameterAdapter> ownerParameters, ProjectData projectData, SchematicData schematicData, HierarchyPath hierarchyPath, Melnotro.Sch.Data.Project.Project.ProjectOptions projectOptions, Core.Model.Annotations annotations, IOriginalProjectProvider origProjectProvider) {
            // Only a ParameterAdapter carries the ParameterInfo needed here; any other IParameter
            // raises an InvalidOperationException through ExceptionUtils.
            if (parameterToCalc is not ParameterAdapter parameter)
                throw ExceptionUtils.CreateInvalidOperationException(nameof(DM_CalculateParameterValue), this);
            
            var paramInfo = parameter.Parameter;
            
            // Values that are not formulas are returned as stored, without building a collector.
            if (paramInfo.Value.IsFormulaString()) {
                var parametersToEvaluate = new ParametersCollector(ownerType, GetCompilationType());

                // The target's own ParameterInfo goes into the collector by AddOrUpdate, while the
                // owner's parameters are added as new ParameterInfo objects by TryAdd. The value
                // that evaluation writes into paramInfo is what is returned at the end.
                parametersToEvaluate.AddOrUpdate(paramInfo.Name, paramInfo);
                foreach (ParameterAdapter currParameter in ownerParameters) {
                    var pi = currParameter.Parameter;
                    parametersToEvaluate.TryAdd(pi.Name, new ParameterInfo(pi));
                }
                
                FormulaEvaluatorUtils.Evaluate(new CompilationParametersProvider(parametersToEvaluate, projectData, schematicData, hierarchyPath, projectOptions, annotations, null, null, origProjectProvider));
            }

            return paramInfo.Value;
        }

        protected virtual CompilationType GetCompilationType() {
            // A logical owner document gives eLogical; any other owner, including none, gives
            // ePhysical.
            return DM_OwnerDocument() is DocumentLogicalAdapter ? CompilationType.eLogical : CompilationType.ePhysical;
        }

        #endregion

        #region IDMObject Implementation
        public IntPtr DM_ObjectAdress() {
            // The value is derived from Id's hash code rather than from a memory address.
            return new IntPtr(Id.GetHashCode());
        }

        public virtual IParameter DM_Parameters(int index) {
            throw ExceptionUtils.CreateInvalidOperationException(nameof(DM_Parameters), this);
        }

        public virtual int DM_ParameterCount() {
            return 0;
        }

        public virtual bool DM_IsInferredObject() {
            return false;
        }

        public virtual int DM_LocationX() {
            // Returns -9999 when GetSourceObject is null or is not an ISchDataGraphicalObject; the
            // same holds for Y below.
            return (GetSourceObject() as ISchDataGraphicalObject)?.GetLocation().X ?? UnknownLocation;
        }

        public virtual int DM_LocationY() {
            return (GetSourceObject() as ISchDataGraphicalObject)?.GetLocation().Y ?? UnknownLocation;
        }
        
        public int DM_GeneralField() => 0;

        public string DM_LocationString() {
            int locationX = DM_LocationX();
            int locationY = DM_LocationY();
            // Both coordinates must be known; if either is the sentinel the result is "Unknown".
            if (UnknownLocation != locationX && UnknownLocation != locationY) {
                // A DocumentAdapter owner formats each coordinate through UnitConverter in the
                // schematic's display unit system. Other owners get the raw integers, for example
                // "100,200".
                if (DM_OwnerDocument() is DocumentAdapter docAdapter) {
                    var unitSystem = docAdapter.Schematic.GetDisplaySystem();
                    var coordX = UnitConverter.CoordUnitToString(locationX, unitSystem);
                    var coordY = UnitConverter.CoordUnitToString(locationY, unitSystem);

                    return coordX + "," + coordY;
                } else {
                    return locationX + "," + locationY;
                }
            } else {
                return "Unknown";
            }
        }

        public virtual string DM_ShortDescriptorString() {
            return DM_LongDescriptorString();
        }

        public virtual string DM_ObjectKindString() {
            return DM_ObjectKind().GetWorkspaceObjectIdEnumAsString();
        }

        public virtual string DM_ObjectKindStringForCrossProbe() {
            return DM_ObjectKindString();
        }

        public virtual string DM_PrimaryCrossProbeString() {
            return null;
        }
        
        public virtual string DM_SecondaryCrossProbeString() {
            return null;
        }

        public string DM_FullCrossProbeString() {
            var objKindString = DM_ObjectKindStringForCrossProbe();
            var primaryId = DM_PrimaryCrossProbeString();
            var secondaryId = DM_SecondaryCrossProbeString();

            // The SecondaryId part is left out when that string is null or empty. In the base
            // class PrimaryCrossProbeString is null, so the text ends with "PrimaryId=".
            return string.IsNullOrEmpty(secondaryId)
                ? $"ObjectKind={objKindString}|PrimaryId={primaryId}"
                : $"ObjectKind={objKindString}|PrimaryId={primaryId}|SecondaryId={secondaryId}";
        }

        public virtual int DM_ImageIndex() {
            return DM_ObjectKind().GetImageIndicesForObjects();
        }

        public virtual string DM_OwnerDocumentName() {
            return DM_OwnerDocument()?.DM_FileName();
        }

        public virtual string DM_OwnerDocumentFullPath() {
            return DM_OwnerDocument()?.DM_FullPath();
        }

        public int DM_CurrentSheetInstanceNumber() {
            // Returns 0 when there is no owner document.
            return DM_OwnerDocument()?.DM_CurrentInstanceNumber() ?? 0;
        }

        public bool DM_ValidForNavigation() {
            return true;
        }
        
        public virtual int DM_NetIndex_Flat() => -1;

        public virtual int DM_NetIndex_Sheet() => -1;

        public virtual int DM_NetIndex_SubNet() => -1;

        public int DM_SheetIndex_Logical() => -1;

        public int DM_SheetIndex_Physical() => -1;

        public IntPtr DM_PCBObjectHandle() => IntPtr.Zero;

        public IntPtr DM_SCHObjectHandle() => IntPtr.Zero;

        public virtual string DM_PcbHandle() {
            return null;
        }

        public virtual string DM_SchHandle() {
            var sourceObject = GetSourceObject();
            // Returns null when the adapter has no source object.
            return sourceObject?.GetHandle();
        }

        public IVHDLEntity DM_VHDLEntity() => null;

        public object DM_GetVCSProject() => throw ExceptionUtils.CreateInvalidOperationException(nameof(DM_GetVCSProject), this);

        public void DM_SetVCSProject(object value) => throw ExceptionUtils.CreateInvalidOperationException(nameof(DM_SetVCSProject), this);

        public bool DM_IsFormulaString(string formula) => formula.IsFormulaString();

        public virtual string DM_CalculateParameterValue(IParameter parameter) {
            // Evaluation should have already been done at the construction of the parameter.
            if (parameter is not ParameterAdapter parameterAdapter)
                throw ExceptionUtils.CreateInvalidOperationException(nameof(DM_CalculateParameterValue), this);
            
            return parameterAdapter.Parameter.Value;
        }

        public void DM_ParameterChangesClear() {
            GetParameterChanges().Clear();
        }

        public virtual string DM_GetStringParameterValue(string parameterName) {
            // Not all classes need to implement this.
            return null;
        }
        
        public virtual IParameter DM_GetParameterByName(string parameterName) {
            // Not all data handlers need to implement this.
            return null;
        }

        public virtual void DM_AddParameterBase(string name, string value) {
            // Not all data handlers need to implement this.
            throw ExceptionUtils.CreateInvalidOperationException(nameof(DM_AddParameterBase), this);
        }

        public void DM_DoCrossProbeBase() {
            // Throws every time; the message names the helper to use instead.
            throw ExceptionUtils.CreateInvalidOperationException("Use TCrossProbeHelper.DoCrossProbeBase from CrossProbeHelper instead", this);
        }

        public bool DM_IsDDMObject() => true;

        public bool DM_IsDDMHarnessObject() => false;

        public virtual TRect DM_BoundingRectangle() {
            return BoundingRectangleCalculator.Calculate(GetSourceObject() as ISchDataGraphicalObject);
        }

        public virtual TRect DM_BoundingRectangle_Full() {
            // Same calculation as DM_BoundingRectangle, but passes true as the second argument.
            return BoundingRectangleCalculator.Calculate(GetSourceObject() as ISchDataGraphicalObject, true);
        }

        public virtual TRect DM_BoundingRectangle_Designator() {
            var component = GetSourceObject() as ISchDataComponent;
            // Source objects that are not components yield a default TRect.
            return component != null ? BoundingRectangleCalculator.Calculate(component.GetDesignator(), true) : default;
        }
        
        public bool DM_IsObjectDestroyed() => false;
        #endregion

        #region IDDMObject Implementation

        public virtual bool IsValidForComparision() {
            return true;
        }

        public virtual int MemberCount() {
            return 0;
        }

        public virtual IDDMObject GetMemberObject(int value) {
            return null;
        }

        public virtual string GetRuleScope() {
            return "All";
        }
        public virtual ISchDataObject GetSourceObject() {
            return null;
        }

        public virtual ICoreObject GetCoreObject() {
            return null;
        }

        public virtual TObjectId GetObjectId() {
            // Adapters without a source object report eFirstObjectID.
            if (GetSourceObject() is { } sourceObject)
                return sourceObject.GetObjectID();

            return TObjectId.eFirstObjectID;
        }

        public void SetLocation(TLocation location) {
            (GetSourceObject() as ISchDataGraphicalObject)?.SetLocation(location);
        }

        public virtual bool DM_IsPartOfReuseBlock() {
            var coreObject = GetCoreObject();
            // The core object's own reuse-block flag is checked first; otherwise a canvas core
            // object counts as part of a reuse block when its ReuseBlockId is not empty.
            if (coreObject != null && coreObject.IsPartOfReuseBlock()) {
                return true;
            }

            if (coreObject is CoreCanvasObject canvasCoreObj) {
                return !canvasCoreObj.ReuseBlockId.IsEmpty;
            }

            return false;
        }
        #endregion
        
        #region IDMMemberOwnerObject implicit impl

        /// <summary>
        /// Forwards to the virtual GetMemberObject, so subclass overrides also answer through
        /// IDMMemberOwnerObject.
        /// </summary>
        IDMObject IDMMemberOwnerObject.GetMemberObject(int argIndex) => GetMemberObject(argIndex);

        #endregion
    }
}
