/*
 * Base adapter for Connective data-model objects. It forwards the shared surface of parameters,
 * cross-probe and descriptor strings, net and sheet indexes, location, tree and list export, and
 * schematic and PCB entities. Bounding rectangles are copied field by field from a schematic or
 * PCB entity into a TRect, and an all-zero rectangle is returned when no suitable entity exists.
 * Model objects on the way out are converted to interfaces through BasicUtils.ObjectSupports, and
 * interfaces on the way in are unwrapped with Adapters.ToClass. Some members return fixed values
 * (0, false, IntPtr.Zero) without touching the wrapped object.
 */
using Melnotro.WorkspaceManager.Core;
using DXP;
using Rt_TreeListAdapter;
using RT_Interfaces;
using RT_PCB;
using RT_Workspace;
using rt_basic;
using Rt_Schematic;
using WS_BasicDeclarations;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ConnectiveAdapter : BaseAdapter, IDMObject, IExportableToListView, IExportableToTreeNode, IWSM_DMObject, IDMMemberOwnerObject
    {
        public ConnectiveAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject) { }

        /// <summary>
        /// Private, so each derived adapter declares its own typed accessor over the same wrapped
        /// instance.
        /// </summary>
        private Connective AdaptedObject => GetAdaptedObject<Connective>();

        public void DM_AddParameterBase(string argName, string argValue) => AdaptedObject.AddParameter(argName, argValue);
        /// <summary>
        /// When both entities exist the schematic one is used. The PCB entity is consulted only
        /// when there is no schematic entity.
        /// </summary>
        public TRect DM_BoundingRectangle()
        {
            SCHEntity lSCHEntity = AdaptedObject.SCHEntity;
            IWSM_PcbEntity lPCBEntity = AdaptedObject.PCBEntity;
            if (lSCHEntity == null && lPCBEntity == null)
            {
                return new TRect() { Left = 0, Top = 0, Right = 0, Bottom = 0 };
            }

            if (lSCHEntity != null)
            {
                Basic.TCoordRect lBounding = lSCHEntity.GetBoundingRectangle();
                return new TRect() { Left = lBounding.Left, Top = lBounding.Top, Right = lBounding.Right, Bottom = lBounding.Bottom };
            }
            else
            {
                Basic.TCoordRect lBounding = lPCBEntity.GetBoundingRectangle();
                return new TRect() { Left = lBounding.Left, Top = lBounding.Top, Right = lBounding.Right, Bottom = lBounding.Bottom };
            }
        }

        /// <summary>
        /// Only a PartSCHEntity has a designator rectangle. Any other entity, and a null entity
        /// (for which the is-test fails), gives the zero rectangle.
        /// </summary>
        public TRect DM_BoundingRectangle_Designator()
        {
            if (AdaptedObject.SCHEntity is PartSCHEntity lPartSchEntity)
            {
                Basic.TCoordRect lBounding = lPartSchEntity.BoundingRectangle_Designator;
                return new TRect() { Left = lBounding.Left, Top = lBounding.Top, Right = lBounding.Right, Bottom = lBounding.Bottom };
            }
            else
            {
                return new TRect() { Left = 0, Top = 0, Right = 0, Bottom = 0 };
            }
        }
        /// <summary>
        /// Only part and net-item schematic entities give a full rectangle, and other kinds give
        /// zero. The PCB entity is never consulted here, unlike in DM_BoundingRectangle.
        /// </summary>
        public TRect DM_BoundingRectangle_Full()
        {
            SCHEntity lSCHEntity = AdaptedObject.SCHEntity;
            if (lSCHEntity == null)
            {
                return new TRect() { Left = 0, Top = 0, Right = 0, Bottom = 0 };
            }

            Basic.TCoordRect lBounding;
            if (lSCHEntity is PartSCHEntity lPartSchEntity)
            {
                lBounding = lPartSchEntity.BoundingRectangle_Full;
            }
            else if (lSCHEntity is NetItemSCHEntity lNetItemSchEntity)
            {
                lBounding = lNetItemSchEntity.BoundingRectangle_Full;
            }
            else
            {
                return new TRect() { Left = 0, Top = 0, Right = 0, Bottom = 0 };
            }
            return new TRect() { Left = lBounding.Left, Top = lBounding.Top, Right = lBounding.Right, Bottom = lBounding.Bottom };
        }
        /// <summary>
        /// A null parameter is passed on as null.
        /// </summary>
        public string DM_CalculateParameterValue(IParameter argParameter) => AdaptedObject.CalculateParameterValue(argParameter != null ? Adapters.ToClass<Parameter>(argParameter) : null);
        public int DM_CurrentSheetInstanceNumber() => AdaptedObject.CurrentSheetInstanceNumber();
        public void DM_DoCrossProbeBase() => AdaptedObject.DoCrossProbe();
        public string DM_FullCrossProbeString() => AdaptedObject.GetState_FullCrossProbeString();
        public int DM_GeneralField() => 0;
        public IParameter DM_GetParameterByName(string argParameterName) { BasicUtils.ObjectSupports(AdaptedObject.GetParameterByName(argParameterName), out IParameter lResult); return lResult; }
        public string DM_GetStringParameterValue(string argParameterName) => AdaptedObject.GetStringParameterValue(argParameterName);
        /// <summary>
        /// Only Project objects carry a VCS project, so every other object returns null.
        /// </summary>
        public object DM_GetVCSProject() => AdaptedObject is Project lProject ? lProject.FVCSProject : null;
        public int DM_ImageIndex() => AdaptedObject.ImageIndex();
        public bool DM_IsDDMHarnessObject() => false;
        public bool DM_IsDDMObject() => false;
        public bool DM_IsFormulaString(string argFormula) => AdaptedObject.IsFormulaString(argFormula);
        public bool DM_IsInferredObject() => AdaptedObject.IsInferredObject;
        /// <summary>
        /// Reads the base field directly rather than through AdaptedObject. It reports whether this
        /// adapter's link to its object has been cleared.
        /// </summary>
        public bool DM_IsObjectDestroyed() => fAdaptedObject == null;
        public bool DM_IsPartOfReuseBlock() => AdaptedObject.IsPartOfReuseBlock;
        public string DM_LocationString() => AdaptedObject.GetLocationString();
        public int DM_LocationX() => AdaptedObject.Location.X;
        public int DM_LocationY() => AdaptedObject.Location.Y;
        public string DM_LongDescriptorString() => AdaptedObject.GetState_TreeDescriptorString();
        public int DM_NetIndex_Flat() => AdaptedObject.NetIndex_Flat;
        public int DM_NetIndex_Sheet() => AdaptedObject.NetIndex_Sheet;
        public int DM_NetIndex_SubNet() => AdaptedObject.NetIndex_SubNet;
        /// <summary>
        /// Uses the wrapped object's hash code, whereas ComponentStructureAdapter.ObjectAddress
        /// uses the adapter's own.
        /// </summary>
        public nint DM_ObjectAdress() => AdaptedObject.GetHashCode();
        public TWorkspaceObjectId DM_ObjectKind() => AdaptedObject.ObjectKind;
        public string DM_ObjectKindString() => AdaptedObject.GetState_ObjectKindString();
        public string DM_ObjectKindStringForCrossProbe() => AdaptedObject.GetState_ObjectKindStringForCrossProbe();
        /// <summary>
        /// The owner document is cast to SourceDocument before being converted to IDocument.
        /// </summary>
        public IDocument DM_OwnerDocument() { BasicUtils.ObjectSupports((SourceDocument)AdaptedObject.OwnerDocument, out IDocument lResult); return lResult; }
        public string DM_OwnerDocumentFullPath() => AdaptedObject.GetState_OwnerDocumentFullPath();
        public string DM_OwnerDocumentName() => AdaptedObject.GetState_OwnerDocumentName();
        public void DM_ParameterChangesClear() => AdaptedObject.ParameterChanges.Clear();
        public int DM_ParameterCount() => AdaptedObject.Parameters.Count;
        /// <summary>
        /// The Parameters element is cast to Parameter before conversion.
        /// </summary>
        public IParameter DM_Parameters(int argIndex) { BasicUtils.ObjectSupports((Parameter)AdaptedObject.Parameters[argIndex], out IParameter lResult); return lResult; }
        public string DM_PcbHandle() => AdaptedObject.PcbHandle();
        public nint DM_PCBObjectHandle() => System.IntPtr.Zero;
        public string DM_PrimaryCrossProbeString() => AdaptedObject.GetState_PrimaryCrossProbeString();
        public string DM_SchHandle() => AdaptedObject.SchHandle();
        public nint DM_SCHObjectHandle() => System.IntPtr.Zero;
        public string DM_SecondaryCrossProbeString() => AdaptedObject.GetState_SecondaryCrossProbeString();
        /// <summary>
        /// On objects that are not a Project the value is dropped silently.
        /// </summary>
        public void DM_SetVCSProject(object argValue) { if (AdaptedObject is Project lProject) lProject.FVCSProject = argValue; }
        public int DM_SheetIndex_Logical() => AdaptedObject.SheetIndex_Logical;
        public int DM_SheetIndex_Physical() => AdaptedObject.SheetIndex_Physical;
        public string DM_ShortDescriptorString() => AdaptedObject.GetState_ShortDescriptorString();
        public bool DM_ValidForNavigation() => AdaptedObject.ValidForNavigation;
        public IVHDLEntity DM_VHDLEntity() { BasicUtils.ObjectSupports(AdaptedObject.VHDLEntity, out IVHDLEntity lResult); return lResult; }

        public void Export_ToListView(ITree argTree) => AdaptedObject.Export_ToListView(argTree);
        public void Export_ToTreeListItem(ITree argTree, ITreeNode argNode) => AdaptedObject.Export_ToTreeListItem(argTree, argNode);
        public ITreeNode Export_ToTreeView(ITree argTree, ITreeNode argNode) => AdaptedObject.Export_ToTreeView(argTree, argNode);

        /// <summary>
        /// Name and value pass through StringUtils.Unnull before forwarding. Whether an existing
        /// parameter is updated or a new one added is decided by the wrapped object.
        /// </summary>
        public IParameter AddOrSetParameter(string argName, string argValue, TParameterKind argKind) { BasicUtils.ObjectSupports(AdaptedObject.AddOrSetParameter(StringUtils.Unnull(argName), StringUtils.Unnull(argValue), argKind), out IParameter lResult); return lResult; }
        public IParameter AddParameter() { BasicUtils.ObjectSupports(AdaptedObject.AddParameter(), out IParameter lResult); return lResult; }

        public IParameter AddParameter(ISch_Parameter argSourceParameter) { BasicUtils.ObjectSupports(AdaptedObject.AddParameter(argSourceParameter), out IParameter lResult); return lResult; }
        /// <summary>
        /// The target document is resolved in the workspace by full path. If the workspace has no
        /// such document, null is returned and nothing is cloned. The clone is converted with
        /// ObjectOwnedSupports, not ObjectSupports.
        /// </summary>
        public IWSM_DMObject Clone(IWSM_Document argDocument)
        {
            SourceDocument lDocument = BasicUtils.TheWorkspace.GetDocumentFromPath(argDocument.DM_FullPath(), false);
            if (lDocument == null)
            {
                return null;
            }

            BasicUtils.ObjectOwnedSupports(AdaptedObject.Clone(lDocument), out IWSM_DMObject lResult);
            return lResult;
        }

        public string ContextMenuName() => AdaptedObject.ContextMenuName();
        public void CreatePCBEntity(IPCB_Primitive argPcbObject) => AdaptedObject.CreatePCBEntity(argPcbObject);
        public void CreateSCHEntity(ISch_BasicContainer argSchObject, bool argElaborated) => AdaptedObject.CreateSCHEntity(argSchObject, argElaborated);
        public bool DoEditProperties() => AdaptedObject.DoEditProperties();
        public IWSM_DMObject GetMemberObject(int argIndex) { BasicUtils.ObjectSupports(AdaptedObject.GetMemberObject(argIndex), out IWSM_DMObject lResult); return lResult; }
        public bool GetUsed() => AdaptedObject.Used;
        public bool GetWasSelected() => AdaptedObject.WasSelected;
        public bool IsValidForComparison() => AdaptedObject.IsValidForComparision();
        /// <summary>
        /// Converted to an OLE Automation date, a double that counts days with the time of day as
        /// the fraction.
        /// </summary>
        public double LastSaveTime() => AdaptedObject.LastSaveTime.ToOADate();
        public int MemberCount() => AdaptedObject.MemberCount();
        public IParameterChanges ParameterChanges() { BasicUtils.ObjectSupports(AdaptedObject.ParameterChanges, out IParameterChanges lResult); return lResult; }
        public IWSM_PcbEntity PcbEntity() => AdaptedObject.PCBEntity;
        /// <summary>
        /// A null parameter is ignored. Otherwise it is unwrapped to the concrete Parameter before
        /// removal.
        /// </summary>
        public void RemoveParameter(IParameter argParameter) { if (argParameter != null) AdaptedObject.RemoveParameter(Adapters.ToClass<Parameter>(argParameter)); }


        /// <summary>
        /// After this, DM_BoundingRectangle falls back to the PCB entity or the zero rectangle, and
        /// the designator and full rectangles return zero.
        /// </summary>
        public void ResetSchEntity() => AdaptedObject.SCHEntity = null;
        public IWSM_SchEntity SchEntity() => AdaptedObject.SCHEntity;
        public void SetState_NotUsed() => AdaptedObject.SetState_NotUsed();
        public void SetState_Used() => AdaptedObject.SetState_Used();
        public void SetUsed(bool argValue) => AdaptedObject.Used = argValue;
        public void SetWasSelected(bool argValue) => AdaptedObject.WasSelected = argValue;

        public string GetState_ObjectKindString() => AdaptedObject.GetState_ObjectKindString();
        /// <summary>
        /// Explicit IDMMemberOwnerObject form. It reuses the public GetMemberObject, so both
        /// interfaces return the same converted member.
        /// </summary>
        IDMObject IDMMemberOwnerObject.GetMemberObject(int argIndex) => GetMemberObject(argIndex);
    }
}
