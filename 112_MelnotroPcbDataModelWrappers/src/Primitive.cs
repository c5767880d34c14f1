/*
 * Gives managed code access to a PCB primitive whose state and behaviour live in a native
 * implementation object. The public constructors first call InvokeCreateImplementation and then
 * InitAfterCreation, with or without a data-model primitive. The CreateImplementation override
 * gets a primitive implementation from NativeImplementationFactory and links this wrapper to it.
 * Most members forward straight through the Implementation property. Results that are primitives,
 * groups, containers or coordinate collections are turned back into managed wrappers with
 * BaseWrapper.GetManagedWrapper, and wrapper arguments are passed as their Implementation, so a
 * null argument reaches the native side as null. The private and protected Get/Set pairs are the
 * backing for the public properties near the end of the class, and the class declares no fields of
 * its own.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using BaseImplementation_intf;
using NativeDataModel_Intf;
using NativeDataModel;
using CoordinatePoint_intf;
using CoordRect_intf;
using VariantOwner_Intf;
using ReportCategory_intf;
using ReportCategory;
using Common_intf;
using Datalib0_intf;
using Datalib0;
using Coordinates_intf;
using CoordPolygon_intf;
using ILayerObject_intf;
using LayerObject;
using GraphicalCollaboration_Intf;
using Expressions_Intf;
using ParameterFormat_intf;
using IParameterList_Intf;
using ParameterList;
using T3DData_intf;
using BezierData_Intf;
using PCBV7_LayerPair_Intf;
using MechanicalLayerPairs_Intf;
using PCBV7_LayerSet_Intf;
using PCBDM_MemoryBufferData_Intf;
using PCBDM_GeometricPrimitive_Intf;
using PCBDM_GroupIterator_Intf;
using PCBDM_InteractiveEngine_Intf;
using PCBDM_InteractiveEngine;
using PCBDM_Interfaces_intf;
using PCBDM_Primitive_intf;
using PCB_LayerKindMapping_intf;
using PCB_TechnologyHandler_intf;
using ISch_VariantHelpers_Intf;
using NativeImplementations;

namespace Melnotro.Pcb.DataModel.Wrappers
{
	/// <summary>
	/// Besides inheriting ContainedObject, the class implements its own nested _InSelectionMemory
	/// interface. This lets the InSelectionMemory property return the object itself as an
	/// indexer-only view instead of allocating a separate helper.
	/// </summary>
	public class Primitive : ContainedObject, Primitive._InSelectionMemory
	{		
		/// <summary>
		/// Both steps run in this order because Implementation reads the implementation field that
		/// CreateImplementation assigns. InitAfterCreation is reached through that property, so it
		/// has to come after InvokeCreateImplementation; with the field still null the call would
		/// throw a NullReferenceException.
		/// </summary>
		public Primitive() : base(false, false)
		{			
			InvokeCreateImplementation();
			Implementation.InitAfterCreation();
		}

		/// <summary>
		/// Follows the same two steps as the default constructor, but the data-model primitive goes
		/// to InitAfterCreation. It is passed as given, with no null check in the wrapper.
		/// </summary>
		public Primitive(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
		{			
			InvokeCreateImplementation();
			Implementation.InitAfterCreation(aDMPrimitive);
		}

		/// <summary>
		/// The two flags are ignored and only give this constructor a signature distinct from the
		/// public ones. Unlike them, it calls neither InvokeCreateImplementation nor
		/// InitAfterCreation.
		/// </summary>
		protected Primitive(bool dummy1, bool dummy2) : base(false, false) { }
		/// <summary>
		/// Hides the base CreateDefault with new. It returns an instance built by the flag-only
		/// constructor, so that instance has not been through InvokeCreateImplementation or
		/// InitAfterCreation.
		/// </summary>
		internal static new Primitive CreateDefault() { return new Primitive(false, false); }
		/// <summary>
		/// The owner board is represented as a Primitive. The native reference is mapped back to
		/// its managed wrapper rather than returned raw.
		/// </summary>
		protected Primitive GetInstance_OwnerBoard()
		{
			return BaseWrapper.GetManagedWrapper<Primitive>(Implementation.GetInstance_OwnerBoard());
		}

		/// <summary>
		/// The null-conditional operator sends null to the implementation when aValue is null,
		/// which is how the owner board is cleared.
		/// </summary>
		protected void SetInstance_OwnerBoard(Primitive aValue)
		{
			Implementation.SetInstance_OwnerBoard(aValue?.Implementation);
		}

		protected System.Guid GetGuid()
		{
			return Implementation.GetGuid();
		}

		protected void SetGuid(System.Guid aGuid)
		{
			Implementation.SetGuid(aGuid);
		}

		/// <summary>
		/// The three bit-field setters take different widths: ushort, byte and ushort. Each hands
		/// the whole value to the implementation in a single call.
		/// </summary>
		private void SetBitField1(ushort aMask)
		{
			Implementation.SetBitField1(aMask);
		}

		private void SetBitField2(byte aMask)
		{
			Implementation.SetBitField2(aMask);
		}

		private void SetBitField3(ushort aMask)
		{
			Implementation.SetBitField3(aMask);
		}

		/// <summary>
		/// The memory index goes to the implementation unchecked, so any range rule is enforced
		/// there. This getter and its setter are reached only through the explicit
		/// _InSelectionMemory indexer.
		/// </summary>
		private bool GetProperty_InSelectionMemory(int aMemoryIndex)
		{
			return Implementation.GetProperty_InSelectionMemory(aMemoryIndex);
		}

		private void SetProperty_InSelectionMemory(int aMemoryIndex, bool aValue)
		{
			Implementation.SetProperty_InSelectionMemory(aMemoryIndex, aValue);
		}

		private bool GetProperty_IsPreRoute()
		{
			return Implementation.GetProperty_IsPreRoute();
		}

		private void SetProperty_IsPreRoute(bool aValue)
		{
			Implementation.SetProperty_IsPreRoute(aValue);
		}

		/// <summary>
		/// DanglingEnd1 and DanglingEnd2 are two independent flags, each with its own native getter
		/// and setter.
		/// </summary>
		private bool GetProperty_DanglingEnd1()
		{
			return Implementation.GetProperty_DanglingEnd1();
		}

		private bool GetProperty_DanglingEnd2()
		{
			return Implementation.GetProperty_DanglingEnd2();
		}

		private void SetProperty_DanglingEnd1(bool aValue)
		{
			Implementation.SetProperty_DanglingEnd1(aValue);
		}

		private void SetProperty_DanglingEnd2(bool aValue)
		{
			Implementation.SetProperty_DanglingEnd2(aValue);
		}

		private bool GetProperty_ForceHollowDashedDraw()
		{
			return Implementation.GetProperty_ForceHollowDashedDraw();
		}

		private void SetProperty_ForceHollowDashedDraw(bool aValue)
		{
			Implementation.SetProperty_ForceHollowDashedDraw(aValue);
		}

		private bool GetProperty_ForceHollowHatchedDraw()
		{
			return Implementation.GetProperty_ForceHollowHatchedDraw();
		}

		private void SetProperty_ForceHollowHatchedDraw(bool aValue)
		{
			Implementation.SetProperty_ForceHollowHatchedDraw(aValue);
		}

		/// <summary>
		/// Only a getter exists for this flag, so the WasInBoard property built on it is read-only
		/// from managed code.
		/// </summary>
		private bool GetProperty_WasInBoard()
		{
			return Implementation.GetProperty_WasInBoard();
		}

		/// <summary>
		/// This pair backs the PrimitiveInBackground property, whose name differs from these
		/// accessors.
		/// </summary>
		private bool GetProperty_InBackground()
		{
			return Implementation.GetProperty_InBackground();
		}

		private void SetProperty_InBackground(bool aValue)
		{
			Implementation.SetProperty_InBackground(aValue);
		}

		/// <summary>
		/// The layer-kind map is a native interface that passes through in both directions without
		/// wrapping.
		/// </summary>
		private RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap()
		{
			return Implementation.GetState_LayerKindMap();
		}

		private void SetState_LayerKindMap(RT_PCB.IMechanicalLayerKindMap aValue)
		{
			Implementation.SetState_LayerKindMap(aValue);
		}

		/// <summary>
		/// The getter names are not uniform: GetBitField1 pairs with SetBitField1, while
		/// GetState_BitField2 and GetState_BitField3 pair with SetBitField2 and SetBitField3.
		/// </summary>
		private ushort GetBitField1()
		{
			return Implementation.GetBitField1();
		}

		private byte GetState_BitField2()
		{
			return Implementation.GetState_BitField2();
		}

		private ushort GetState_BitField3()
		{
			return Implementation.GetState_BitField3();
		}

		/// <summary>
		/// This pair backs the vIndexForSave property.
		/// </summary>
		private int GetState_IndexForSave()
		{
			return Implementation.GetState_IndexForSave();
		}

		private bool GetState_InDRCCheck()
		{
			return Implementation.GetState_InDRCCheck();
		}

		/// <summary>
		/// Only a getter is declared for the local unique ID. It is separate from the string
		/// UniqueID and from the GUID.
		/// </summary>
		private uint GetState_LocalUniqueID()
		{
			return Implementation.GetState_LocalUniqueID();
		}

		/// <summary>
		/// vIndex and vTag are each stored as ushort, so values outside 0 to 65535 cannot be
		/// expressed through these accessors.
		/// </summary>
		private ushort GetState_vIndex()
		{
			return Implementation.GetState_vIndex();
		}

		private ushort GetState_vTag()
		{
			return Implementation.GetState_vTag();
		}

		private void SetState_IndexForSave(int aValue)
		{
			Implementation.SetState_IndexForSave(aValue);
		}

		private void SetState_vIndex(ushort aValue)
		{
			Implementation.SetState_vIndex(aValue);
		}

		private void SetState_vTag(ushort aValue)
		{
			Implementation.SetState_vTag(aValue);
		}

		private void SetState_InDRCCheck(bool aValue)
		{
			Implementation.SetState_InDRCCheck(aValue);
		}

		/// <summary>
		/// The Direct mask-expansion accessors in this group are private and call different native
		/// methods from the protected non-Direct ones further down. The wrapper does not relate the
		/// two sets; any link between them is kept by the implementation.
		/// </summary>
		private RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect()
		{
			return Implementation.GetState_PasteMaskExpansionModeDirect();
		}

		private void SetState_PasteMaskExpansionModeDirect(RT_PCB.TMaskExpansionMode aValue)
		{
			Implementation.SetState_PasteMaskExpansionModeDirect(aValue);
		}

		private int GetState_PasteMaskManualExpansionDirect()
		{
			return Implementation.GetState_PasteMaskManualExpansionDirect();
		}

		private void SetState_PasteMaskManualExpansionDirect(int aValue)
		{
			Implementation.SetState_PasteMaskManualExpansionDirect(aValue);
		}

		private RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect()
		{
			return Implementation.GetState_SolderMaskExpansionModeDirect();
		}

		private void SetState_SolderMaskExpansionModeDirect(RT_PCB.TMaskExpansionMode aValue)
		{
			Implementation.SetState_SolderMaskExpansionModeDirect(aValue);
		}

		private int GetState_SolderMaskManualExpansionDirect()
		{
			return Implementation.GetState_SolderMaskManualExpansionDirect();
		}

		private void SetState_SolderMaskManualExpansionDirect(int aValue)
		{
			Implementation.SetState_SolderMaskManualExpansionDirect(aValue);
		}

		/// <summary>
		/// The data-model primitive is returned as its native interface, with no managed wrapper.
		/// </summary>
		private PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive()
		{
			return Implementation.GetProperty_DMPrimitive();
		}

		/// <summary>
		/// These protected mask-expansion getters and setters back the public PasteMask and
		/// SolderMask properties. Each value has its own native call.
		/// </summary>
		protected int GetState_PasteMaskExpansion()
		{
			return Implementation.GetState_PasteMaskExpansion();
		}

		protected int GetState_PasteMaskManualExpansion()
		{
			return Implementation.GetState_PasteMaskManualExpansion();
		}

		protected RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode()
		{
			return Implementation.GetState_PasteMaskExpansionMode();
		}

		protected int GetState_SolderMaskExpansion()
		{
			return Implementation.GetState_SolderMaskExpansion();
		}

		protected int GetState_SolderMaskManualExpansion()
		{
			return Implementation.GetState_SolderMaskManualExpansion();
		}

		protected RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode()
		{
			return Implementation.GetState_SolderMaskExpansionMode();
		}

		protected void SetState_PasteMaskExpansion(int aValue)
		{
			Implementation.SetState_PasteMaskExpansion(aValue);
		}

		protected void SetState_PasteMaskManualExpansion(int aValue)
		{
			Implementation.SetState_PasteMaskManualExpansion(aValue);
		}

		protected void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode aValue)
		{
			Implementation.SetState_PasteMaskExpansionMode(aValue);
		}

		protected void SetState_SolderMaskExpansion(int aValue)
		{
			Implementation.SetState_SolderMaskExpansion(aValue);
		}

		protected void SetState_SolderMaskManualExpansion(int aValue)
		{
			Implementation.SetState_SolderMaskManualExpansion(aValue);
		}

		protected void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode aValue)
		{
			Implementation.SetState_SolderMaskExpansionMode(aValue);
		}

		/// <summary>
		/// Seven separate Enabled flags are read here, each through its own native call. The
		/// wrapper does not combine them, so how Enabled relates to Enabled_Direct and the
		/// v-prefixed variants is decided by the implementation.
		/// </summary>
		protected bool GetProperty_Enabled()
		{
			return Implementation.GetProperty_Enabled();
		}

		protected bool GetProperty_Enabled_Direct()
		{
			return Implementation.GetProperty_Enabled_Direct();
		}

		protected bool GetProperty_Enabled_vNet()
		{
			return Implementation.GetProperty_Enabled_vNet();
		}

		protected bool GetProperty_Enabled_vPolygon()
		{
			return Implementation.GetProperty_Enabled_vPolygon();
		}

		protected bool GetProperty_Enabled_vComponent()
		{
			return Implementation.GetProperty_Enabled_vComponent();
		}

		protected bool GetProperty_Enabled_vCoordinate()
		{
			return Implementation.GetProperty_Enabled_vCoordinate();
		}

		protected bool GetProperty_Enabled_vDimension()
		{
			return Implementation.GetProperty_Enabled_vDimension();
		}

		/// <summary>
		/// The Enabled setters mirror the getters one for one. Setting one flag makes no other call
		/// from the wrapper.
		/// </summary>
		protected void SetProperty_Enabled(bool aValue)
		{
			Implementation.SetProperty_Enabled(aValue);
		}

		protected void SetProperty_Enabled_Direct(bool aValue)
		{
			Implementation.SetProperty_Enabled_Direct(aValue);
		}

		protected void SetProperty_Enabled_vNet(bool aValue)
		{
			Implementation.SetProperty_Enabled_vNet(aValue);
		}

		protected void SetProperty_Enabled_vPolygon(bool aValue)
		{
			Implementation.SetProperty_Enabled_vPolygon(aValue);
		}

		protected void SetProperty_Enabled_vComponent(bool aValue)
		{
			Implementation.SetProperty_Enabled_vComponent(aValue);
		}

		protected void SetProperty_Enabled_vCoordinate(bool aValue)
		{
			Implementation.SetProperty_Enabled_vCoordinate(aValue);
		}

		protected void SetProperty_Enabled_vDimension(bool aValue)
		{
			Implementation.SetProperty_Enabled_vDimension(aValue);
		}

		/// <summary>
		/// This pair backs the DynamicDraw property.
		/// </summary>
		protected bool Get_DynamicDraw()
		{
			return Implementation.Get_DynamicDraw();
		}

		protected void Set_DynamicDraw(bool aValue)
		{
			Implementation.Set_DynamicDraw(aValue);
		}

		/// <summary>
		/// This string unique ID is a separate value from LocalUniqueID, which is a uint, and from
		/// the GUID.
		/// </summary>
		protected string GetProperty_UniqueID()
		{
			return Implementation.GetProperty_UniqueID();
		}

		protected void SetProperty_UniqueID(string aValue)
		{
			Implementation.SetProperty_UniqueID(aValue);
		}

		protected bool Get_DrawAsPreview()
		{
			return Implementation.Get_DrawAsPreview();
		}

		protected void Set_DrawAsPreview(bool aValue)
		{
			Implementation.Set_DrawAsPreview(aValue);
		}

		/// <summary>
		/// The propagation delay is stored as a double and passed through unchanged.
		/// </summary>
		protected double GetState_PropagationDelay()
		{
			return Implementation.GetState_PropagationDelay();
		}

		protected void SetState_PropagationDelay(double aValue)
		{
			Implementation.SetState_PropagationDelay(aValue);
		}

		/// <summary>
		/// Only a getter exists, so IsEmbeddedComponentCavity is read-only from managed code.
		/// </summary>
		protected bool GetState_IsEmbeddedComponentCavity()
		{
			return Implementation.GetState_IsEmbeddedComponentCavity();
		}

		/// <summary>
		/// The pad owner is returned as a managed Primitive wrapper, and the setter unwraps it
		/// again, with null passing through.
		/// </summary>
		protected Primitive GetState_PadOwner()
		{
			return BaseWrapper.GetManagedWrapper<Primitive>(Implementation.GetState_PadOwner());
		}

		protected void SetState_PadOwner(Primitive aValue)
		{
			Implementation.SetState_PadOwner(aValue?.Implementation);
		}

		/// <summary>
		/// The object ID has only a getter, so ObjectID cannot be assigned through this wrapper.
		/// </summary>
		protected RT_PCB.TObjectId GetInstance_ObjectID()
		{
			return Implementation.GetInstance_ObjectID();
		}

		protected bool GetQueuedForRedraw()
		{
			return Implementation.GetQueuedForRedraw();
		}

		protected void SetQueuedForRedraw(bool aValue)
		{
			Implementation.SetQueuedForRedraw(aValue);
		}

		/// <summary>
		/// The layer value is passed to and from the implementation without any conversion in the
		/// wrapper.
		/// </summary>
		protected RT_PCB.TV7_LayerWrapper GetInstance_Layer()
		{
			return Implementation.GetInstance_Layer();
		}

		protected void SetInstance_Layer(RT_PCB.TV7_LayerWrapper aValue)
		{
			Implementation.SetInstance_Layer(aValue);
		}

		/// <summary>
		/// The modified state can only be read here, and the wrapper offers no setter for it.
		/// </summary>
		protected bool GetIsModified()
		{
			return Implementation.GetIsModified();
		}

		/// <summary>
		/// The DRC error colour is returned as a raw uint, and the wrapper does not interpret it.
		/// </summary>
		protected uint GetDRCErrorColor()
		{
			return Implementation.GetDRCErrorColor();
		}

		protected RT_PCB.TDRCState GetDRCState()
		{
			return Implementation.GetDRCState();
		}

		/// <summary>
		/// Paste-mask enabling and percentages are kept in two parallel sets, plain and Manual.
		/// Each value has its own native call, and the percentages are doubles.
		/// </summary>
		protected bool GetState_PasteMaskEnabled()
		{
			return Implementation.GetState_PasteMaskEnabled();
		}

		protected void SetState_PasteMaskEnabled(bool aValue)
		{
			Implementation.SetState_PasteMaskEnabled(aValue);
		}

		protected bool GetState_PasteMaskManualEnabled()
		{
			return Implementation.GetState_PasteMaskManualEnabled();
		}

		protected void SetState_PasteMaskManualEnabled(bool aValue)
		{
			Implementation.SetState_PasteMaskManualEnabled(aValue);
		}

		protected bool GetState_PasteMaskUsePercent()
		{
			return Implementation.GetState_PasteMaskUsePercent();
		}

		protected void SetState_PasteMaskUsePercent(bool aValue)
		{
			Implementation.SetState_PasteMaskUsePercent(aValue);
		}

		protected double GetState_PasteMaskPercent()
		{
			return Implementation.GetState_PasteMaskPercent();
		}

		protected void SetState_PasteMaskPercent(double aValue)
		{
			Implementation.SetState_PasteMaskPercent(aValue);
		}

		protected bool GetState_PasteMaskManualUsePercent()
		{
			return Implementation.GetState_PasteMaskManualUsePercent();
		}

		protected void SetState_PasteMaskManualUsePercent(bool aValue)
		{
			Implementation.SetState_PasteMaskManualUsePercent(aValue);
		}

		protected double GetState_PasteMaskManualPercent()
		{
			return Implementation.GetState_PasteMaskManualPercent();
		}

		protected void SetState_PasteMaskManualPercent(double aValue)
		{
			Implementation.SetState_PasteMaskManualPercent(aValue);
		}

		/// <summary>
		/// The IsModifying flag can be set directly here, separately from the BeginModify and
		/// EndModify methods. The wrapper does not tie the two together.
		/// </summary>
		protected bool GetOperState_IsModifying()
		{
			return Implementation.GetOperState_IsModifying();
		}

		protected void SetOperState_IsModifying(bool aValue)
		{
			Implementation.SetOperState_IsModifying(aValue);
		}

		/// <summary>
		/// The whole selection-memory byte is read and written here. The per-index indexer uses
		/// different native calls, and the wrapper does not keep the two in step.
		/// </summary>
		protected byte GetOperState_SelectionMemoryFlags()
		{
			return Implementation.GetOperState_SelectionMemoryFlags();
		}

		protected void SetOperState_SelectionMemoryFlags(byte aValue)
		{
			Implementation.SetOperState_SelectionMemoryFlags(aValue);
		}

		/// <summary>
		/// The back and forward connected primitives are stored in the implementation. They are
		/// exchanged as managed wrappers, with null passing through in the setters.
		/// </summary>
		protected Primitive GetOperState_BackConnectedPrim()
		{
			return BaseWrapper.GetManagedWrapper<Primitive>(Implementation.GetOperState_BackConnectedPrim());
		}

		protected void SetOperState_BackConnectedPrim(Primitive aValue)
		{
			Implementation.SetOperState_BackConnectedPrim(aValue?.Implementation);
		}

		protected Primitive GetOperState_ForwardConnectedPrim()
		{
			return BaseWrapper.GetManagedWrapper<Primitive>(Implementation.GetOperState_ForwardConnectedPrim());
		}

		protected void SetOperState_ForwardConnectedPrim(Primitive aValue)
		{
			Implementation.SetOperState_ForwardConnectedPrim(aValue?.Implementation);
		}

		/// <summary>
		/// The connective node is a raw IntPtr with no managed wrapper. This wrapper does nothing
		/// to keep the target alive or to release it.
		/// </summary>
		protected IntPtr GetOperState_ConnectiveNode()
		{
			return Implementation.GetOperState_ConnectiveNode();
		}

		protected void SetOperState_ConnectiveNode(IntPtr aValue)
		{
			Implementation.SetOperState_ConnectiveNode(aValue);
		}

		/// <summary>
		/// These are the preview colour and opacity on their own. SetState_Preview sets them
		/// together with other values in one call.
		/// </summary>
		protected uint GetOperState_PreviewColor()
		{
			return Implementation.GetOperState_PreviewColor();
		}

		protected void SetOperState_PreviewColor(uint aValue)
		{
			Implementation.SetOperState_PreviewColor(aValue);
		}

		protected float GetOperState_PreviewOpacity()
		{
			return Implementation.GetOperState_PreviewOpacity();
		}

		protected void SetOperState_PreviewOpacity(float aValue)
		{
			Implementation.SetOperState_PreviewOpacity(aValue);
		}

		/// <summary>
		/// Each logical group reference (polygon, component, coordinate, dimension, library
		/// component and net) is a Group. Each getter and setter converts between the wrapper and
		/// its implementation.
		/// </summary>
		protected Group GetOperState_vPolygon()
		{
			return BaseWrapper.GetManagedWrapper<Group>(Implementation.GetOperState_vPolygon());
		}

		protected void SetOperState_vPolygon(Group aValue)
		{
			Implementation.SetOperState_vPolygon(aValue?.Implementation);
		}

		protected Group GetOperState_vComponent()
		{
			return BaseWrapper.GetManagedWrapper<Group>(Implementation.GetOperState_vComponent());
		}

		protected void SetOperState_vComponent(Group aValue)
		{
			Implementation.SetOperState_vComponent(aValue?.Implementation);
		}

		protected Group GetOperState_vCoordinate()
		{
			return BaseWrapper.GetManagedWrapper<Group>(Implementation.GetOperState_vCoordinate());
		}

		protected void SetOperState_vCoordinate(Group aValue)
		{
			Implementation.SetOperState_vCoordinate(aValue?.Implementation);
		}

		protected Group GetOperState_vDimension()
		{
			return BaseWrapper.GetManagedWrapper<Group>(Implementation.GetOperState_vDimension());
		}

		protected void SetOperState_vDimension(Group aValue)
		{
			Implementation.SetOperState_vDimension(aValue?.Implementation);
		}

		protected Group GetOperState_vLibComponent()
		{
			return BaseWrapper.GetManagedWrapper<Group>(Implementation.GetOperState_vLibComponent());
		}

		protected void SetOperState_vLibComponent(Group aValue)
		{
			Implementation.SetOperState_vLibComponent(aValue?.Implementation);
		}

		/// <summary>
		/// The FPGA pin is another raw IntPtr that passes through unchanged, backing the FPGAPin
		/// property.
		/// </summary>
		protected IntPtr GetOperState_FFPGAPin()
		{
			return Implementation.GetOperState_FFPGAPin();
		}

		protected void SetOperState_FFPGAPin(IntPtr aValue)
		{
			Implementation.SetOperState_FFPGAPin(aValue);
		}

		protected int GetOperState_SubPolyIndex()
		{
			return Implementation.GetOperState_SubPolyIndex();
		}

		protected void SetOperState_SubPolyIndex(int aValue)
		{
			Implementation.SetOperState_SubPolyIndex(aValue);
		}

		/// <summary>
		/// The deletion, touch and creation timestamps are uint values, stored and read without
		/// interpretation by the wrapper.
		/// </summary>
		protected uint GetOperState_DeletionTimestamp()
		{
			return Implementation.GetOperState_DeletionTimestamp();
		}

		protected void SetOperState_DeletionTimestamp(uint aValue)
		{
			Implementation.SetOperState_DeletionTimestamp(aValue);
		}

		protected uint GetOperState_TouchTimestamp()
		{
			return Implementation.GetOperState_TouchTimestamp();
		}

		protected void SetOperState_TouchTimestamp(uint aValue)
		{
			Implementation.SetOperState_TouchTimestamp(aValue);
		}

		/// <summary>
		/// The violations container is returned as a Container wrapper.
		/// </summary>
		protected Container GetOperState_Violations()
		{
			return BaseWrapper.GetManagedWrapper<Container>(Implementation.GetOperState_Violations());
		}

		/// <summary>
		/// The cast to IContainerImplementation keeps null as null. A Container whose
		/// Implementation is not that interface throws InvalidCastException before the native call.
		/// </summary>
		protected void SetOperState_Violations(Container aValue)
		{
			Implementation.SetOperState_Violations((AbstractContainer_intf.IContainerImplementation)aValue?.Implementation);
		}

		/// <summary>
		/// The shared union is a native interface that is exchanged without wrapping. Its owner
		/// primitive, handled next, is wrapped.
		/// </summary>
		protected RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion()
		{
			return Implementation.GetOperState_vSharedUnion();
		}

		protected void SetOperState_vSharedUnion(RT_PCB.IPCB_SharedUnion aValue)
		{
			Implementation.SetOperState_vSharedUnion(aValue);
		}

		protected Primitive GetOperState_SharedUnionOwner()
		{
			return BaseWrapper.GetManagedWrapper<Primitive>(Implementation.GetOperState_SharedUnionOwner());
		}

		protected void SetOperState_SharedUnionOwner(Primitive aValue)
		{
			Implementation.SetOperState_SharedUnionOwner(aValue?.Implementation);
		}

		/// <summary>
		/// The next, previous and tail links are each read from the implementation and mapped back
		/// to managed wrappers on every access. Setting one link does not update the others from
		/// the wrapper.
		/// </summary>
		protected Primitive GetProperty_VNext()
		{
			return BaseWrapper.GetManagedWrapper<Primitive>(Implementation.GetProperty_VNext());
		}

		protected Primitive GetProperty_VPrev()
		{
			return BaseWrapper.GetManagedWrapper<Primitive>(Implementation.GetProperty_VPrev());
		}

		protected Primitive GetProperty_VTail()
		{
			return BaseWrapper.GetManagedWrapper<Primitive>(Implementation.GetProperty_VTail());
		}

		/// <summary>
		/// The 3D data object is returned as a T3DData wrapper and is read-only through the Data3D
		/// property.
		/// </summary>
		protected T3DData GetProperty_3DData()
		{
			return BaseWrapper.GetManagedWrapper<T3DData>(Implementation.GetProperty_3DData());
		}

		protected void SetProperty_VNext(Primitive aValue)
		{
			Implementation.SetProperty_VNext(aValue?.Implementation);
		}

		protected void SetProperty_VPrev(Primitive aValue)
		{
			Implementation.SetProperty_VPrev(aValue?.Implementation);
		}

		protected void SetProperty_VTail(Primitive aValue)
		{
			Implementation.SetProperty_VTail(aValue?.Implementation);
		}

		protected Group GetOperState_vNet()
		{
			return BaseWrapper.GetManagedWrapper<Group>(Implementation.GetOperState_vNet());
		}

		protected void SetOperState_vNet(Group aValue)
		{
			Implementation.SetOperState_vNet(aValue?.Implementation);
		}

		/// <summary>
		/// This single native value backs both the UnionID and UnionIndex properties.
		/// </summary>
		protected int GetOperState_UnionIndex()
		{
			return Implementation.GetOperState_UnionIndex();
		}

		protected void SetOperState_UnionIndex(int aValue)
		{
			Implementation.SetOperState_UnionIndex(aValue);
		}

		protected uint GetOperState_CreationTimestamp()
		{
			return Implementation.GetOperState_CreationTimestamp();
		}

		protected void SetOperState_CreationTimestamp(uint aValue)
		{
			Implementation.SetOperState_CreationTimestamp(aValue);
		}

		/// <summary>
		/// The keepout restriction set can be read and written, while Get_KeepoutEnabled below is a
		/// separate read-only call.
		/// </summary>
		protected RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions()
		{
			return Implementation.GetProperty_KeepoutRestrictions();
		}

		protected void SetProperty_KeepoutRestrictions(RT_PCB.TKeepoutRestrictionsSet aValue)
		{
			Implementation.SetProperty_KeepoutRestrictions(aValue);
		}

		protected bool Get_KeepoutEnabled()
		{
			return Implementation.Get_KeepoutEnabled();
		}

		/// <summary>
		/// The primitive implementation is obtained from the factory singleton with IntPtr.Zero as
		/// its argument. It is stored in the inherited implementation field, which the
		/// Implementation property reads, and is then told its managed wrapper through
		/// SetManagedWrapper before being returned.
		/// </summary>
		protected override IBaseImplementation CreateImplementation()
		{
			implementation = NativeImplementationFactory.Instance.CreatePrimitiveImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);
			return implementation;
		}

		/// <summary>
		/// Expression results are stored per index in the implementation, and the index passes
		/// unchecked.
		/// </summary>
		public void ExpressionResults_Set(int aExpressionIndex, bool aExpressionResult)
		{
			Implementation.ExpressionResults_Set(aExpressionIndex, aExpressionResult);
		}

		/// <summary>
		/// The returned bool and the out value both come from the implementation, and the wrapper
		/// adds no default of its own.
		/// </summary>
		public bool ExpressionResults_Get(int aExpressionIndex, out bool aExpressionResult)
		{
			return Implementation.ExpressionResults_Get(aExpressionIndex, out aExpressionResult);
		}

		public bool ExpressionResults_Clear()
		{
			return Implementation.ExpressionResults_Clear();
		}

		public void SwapLayerPairsForCustomMaskLayers()
		{
			Implementation.SwapLayerPairsForCustomMaskLayers();
		}

		/// <summary>
		/// The parameter list object is handed over as-is for both export and import of the custom
		/// pad shape.
		/// </summary>
		public void Export_ToParameters_CustomPadShape(RT_ParameterList.IParameterList aParameters)
		{
			Implementation.Export_ToParameters_CustomPadShape(aParameters);
		}

		public void Import_FromParameters_CustomPadShape(RT_ParameterList.IParameterList aParameters)
		{
			Implementation.Import_FromParameters_CustomPadShape(aParameters);
		}

		/// <summary>
		/// Init passes a data-model primitive to the native Init method. The constructors instead
		/// go through InitAfterCreation.
		/// </summary>
		public void Init(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
		{
			Implementation.Init(aDMPrimitive);
		}

		/// <summary>
		/// The modify methods keep no count or state in the wrapper. Balancing BeginModify with
		/// EndModify or CancelModify is left to callers and the implementation, and the push flag
		/// defaults to true.
		/// </summary>
		public void BeginModify(bool aDoPushState = true)
		{
			Implementation.BeginModify(aDoPushState);
		}

		/// <summary>
		/// The default event data is default(IntPtr), which is IntPtr.Zero.
		/// </summary>
		public void EndModify(IntPtr aEventData = default(IntPtr))
		{
			Implementation.EndModify(aEventData);
		}

		public void CancelModify(bool aDoPopState = true)
		{
			Implementation.CancelModify(aDoPopState);
		}

		/// <summary>
		/// Both flags default to true and are passed through in the same order.
		/// </summary>
		public void EndCancelModify(bool aDoFinishModify = true, bool aDoPopState = true)
		{
			Implementation.EndCancelModify(aDoFinishModify, aDoPopState);
		}

		/// <summary>
		/// The Check variants call separate native methods with the same default arguments as the
		/// plain ones. The wrapper does not choose between them.
		/// </summary>
		public void CheckBeginModify(bool aDoPushState = true)
		{
			Implementation.CheckBeginModify(aDoPushState);
		}

		public void CheckCancelModify(bool aDoPopState = true)
		{
			Implementation.CheckCancelModify(aDoPopState);
		}

		public void CheckEndOrCancelModify(bool aIsFinishModify = true, bool aDoPopState = true)
		{
			Implementation.CheckEndOrCancelModify(aIsFinishModify, aDoPopState);
		}

		public void CheckEndModify(IntPtr aEventData = default(IntPtr))
		{
			Implementation.CheckEndModify(aEventData);
		}

		/// <summary>
		/// Replication calls Replicate_IPrimitiveImplementation and wraps the returned
		/// implementation as a Primitive. The copy mode defaults to eCopyMode_NoChanges.
		/// </summary>
		public Primitive Replicate(RT_PCB.TCopyMode aCopyMode = RT_PCB.TCopyMode.eCopyMode_NoChanges)
		{
			return BaseWrapper.GetManagedWrapper<Primitive>(Implementation.Replicate_IPrimitiveImplementation(aCopyMode));
		}

		public RT_PCB.TViewableObjectID GetState_ViewableObjectID()
		{
			return Implementation.GetState_ViewableObjectID();
		}

		public void SetState_Default()
		{
			Implementation.SetState_Default();
		}

		/// <summary>
		/// Position can be read or written as a whole point through Location, or per axis through
		/// Getstate_x and Getstate_y. All three are independent native calls, and the wrapper does
		/// not cache any of them.
		/// </summary>
		public RT_PCB.TCoordPointWrapper GetState_Location()
		{
			return Implementation.GetState_Location();
		}

		public int Getstate_x()
		{
			return Implementation.Getstate_x();
		}

		public int Getstate_y()
		{
			return Implementation.Getstate_y();
		}

		public void SetState_Location(RT_PCB.TCoordPointWrapper aLocation)
		{
			Implementation.SetState_Location(aLocation);
		}

		public void Setstate_x(int ax)
		{
			Implementation.Setstate_x(ax);
		}

		public void Setstate_y(int ay)
		{
			Implementation.Setstate_y(ay);
		}

		/// <summary>
		/// The hit-test point goes to the implementation as two ints, and the bool comes back
		/// unchanged.
		/// </summary>
		public bool GetState_StrictHitTest(int hitX, int hitY)
		{
			return Implementation.GetState_StrictHitTest(hitX, hitY);
		}

		/// <summary>
		/// ViolationCount is its own native call and does not count the Violations container in
		/// managed code.
		/// </summary>
		public int ViolationCount()
		{
			return Implementation.ViolationCount();
		}

		/// <summary>
		/// Each bounding-rectangle method passes four ref ints, so the caller must initialise them.
		/// After the call they hold whatever the implementation wrote, for example lowX, lowY,
		/// highX and highY of a rectangle's corners.
		/// </summary>
		public void GetState_BoundingRectangle_ForJumping(ref int lowX, ref int lowY, ref int highX, ref int highY)
		{
			Implementation.GetState_BoundingRectangle_ForJumping(ref lowX, ref lowY, ref highX, ref highY);
		}

		public void GetState_BoundingRectangleForSelection(ref int lowX, ref int lowY, ref int highX, ref int highY)
		{
			Implementation.GetState_BoundingRectangleForSelection(ref lowX, ref lowY, ref highX, ref highY);
		}

		public void GetState_BoundingRectangleChildren(ref int lowX, ref int lowY, ref int highX, ref int highY)
		{
			Implementation.GetState_BoundingRectangleChildren(ref lowX, ref lowY, ref highX, ref highY);
		}

		public void GetState_BoundingRectangleForPainting(ref int lowX, ref int lowY, ref int highX, ref int highY)
		{
			Implementation.GetState_BoundingRectangleForPainting(ref lowX, ref lowY, ref highX, ref highY);
		}

		public void GetState_BoundingRectangleWithSolderMask(ref int lowX, ref int lowY, ref int highX, ref int highY)
		{
			Implementation.GetState_BoundingRectangleWithSolderMask(ref lowX, ref lowY, ref highX, ref highY);
		}

		/// <summary>
		/// Unlike the other rectangle queries, this one also returns a bool from the
		/// implementation, reported together with the ref coordinates.
		/// </summary>
		public bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper l, ref int lowX, ref int lowY, ref int highX, ref int highY)
		{
			return Implementation.GetState_BoundingRectangle_OnLayer(l, ref lowX, ref lowY, ref highX, ref highY);
		}

		public string GetState_ObjectIDString()
		{
			return Implementation.GetState_ObjectIDString();
		}

		/// <summary>
		/// The graphical interface is passed as a plain object. Import_FromUser returns a change
		/// scope, and the split PreProcess, Execute and PostProcess calls are separate native
		/// methods that the wrapper does not sequence.
		/// </summary>
		public RT_PCB.TChangeScope Import_FromUser(object aGraphicalInterface)
		{
			return Implementation.Import_FromUser(aGraphicalInterface);
		}

		public void Import_FromUser_PreProcess()
		{
			Implementation.Import_FromUser_PreProcess();
		}

		public RT_PCB.TChangeScope Import_FromUser_Execute(object aGraphicalInterface)
		{
			return Implementation.Import_FromUser_Execute(aGraphicalInterface);
		}

		public void Import_FromUser_PostProcess()
		{
			Implementation.Import_FromUser_PostProcess();
		}

		public bool IsHidden()
		{
			return Implementation.IsHidden();
		}

		public bool IsFreePrimitive()
		{
			return Implementation.IsFreePrimitive();
		}

		public void RepositionInSpatialTree()
		{
			Implementation.RepositionInSpatialTree();
		}

		/// <summary>
		/// Returns the bool produced by the native SetState_XSizeYSize call.
		/// </summary>
		public bool SetState_XSizeYSize()
		{
			return Implementation.SetState_XSizeYSize();
		}

		public void SetState_LayersUsed()
		{
			Implementation.SetState_LayersUsed();
		}

		public bool IsRedundent()
		{
			return Implementation.IsRedundent();
		}

		/// <summary>
		/// Registering with and cancelling from the primary warehouse are forwarded without
		/// arguments. The spatial-warehouse pair below also passes a board primitive, with null
		/// passing through.
		/// </summary>
		public void On_RegisterWithPrimaryWarehouse()
		{
			Implementation.On_RegisterWithPrimaryWarehouse();
		}

		public void On_CancelPrimaryWarehouseRegistration()
		{
			Implementation.On_CancelPrimaryWarehouseRegistration();
		}

		public void On_RegisterWithSpatialWarehouse(Primitive aBoard)
		{
			Implementation.On_RegisterWithSpatialWarehouse(aBoard?.Implementation);
		}

		public void On_CancelSpatialWarehouseRegistration(Primitive aBoard)
		{
			Implementation.On_CancelSpatialWarehouseRegistration(aBoard?.Implementation);
		}

		/// <summary>
		/// The caller's collection is unwrapped, passed by ref, and whatever the implementation
		/// leaves in the ref is wrapped again and assigned back. For example, if null is passed and
		/// the implementation stores a new collection, the caller's variable receives that
		/// collection's wrapper.
		/// </summary>
		public bool FillCoordinateCollection(ref Coordinates aCoordinates)
		{
			Coordinates_intf.ICoordinatesImplementation aCoordinates_intf = aCoordinates?.Implementation;
			var result = Implementation.FillCoordinateCollection(ref aCoordinates_intf);
			aCoordinates = BaseWrapper.GetManagedWrapper<Coordinates>(aCoordinates_intf);
			return result;
		}

		/// <summary>
		/// Uses the same ref round trip as FillCoordinateCollection, with the rectangle passed
		/// unchanged as a filter argument.
		/// </summary>
		public bool FillCoordinateCollectionInRect(ref Coordinates aCoordinates, RT_PCB.TCoordRectWrapper aRect)
		{
			Coordinates_intf.ICoordinatesImplementation aCoordinates_intf = aCoordinates?.Implementation;
			var result = Implementation.FillCoordinateCollectionInRect(ref aCoordinates_intf, aRect);
			aCoordinates = BaseWrapper.GetManagedWrapper<Coordinates>(aCoordinates_intf);
			return result;
		}

		/// <summary>
		/// The anchor variants repeat the same unwrap, call and rewrap sequence, so the caller's
		/// Coordinates variable may be replaced.
		/// </summary>
		public bool FillAnchorCoordinateCollection(ref Coordinates aCoordinates)
		{
			Coordinates_intf.ICoordinatesImplementation aCoordinates_intf = aCoordinates?.Implementation;
			var result = Implementation.FillAnchorCoordinateCollection(ref aCoordinates_intf);
			aCoordinates = BaseWrapper.GetManagedWrapper<Coordinates>(aCoordinates_intf);
			return result;
		}

		public bool FillAnchorCoordinateCollectionInRect(ref Coordinates aCoordinates, RT_PCB.TCoordRectWrapper aRect)
		{
			Coordinates_intf.ICoordinatesImplementation aCoordinates_intf = aCoordinates?.Implementation;
			var result = Implementation.FillAnchorCoordinateCollectionInRect(ref aCoordinates_intf, aRect);
			aCoordinates = BaseWrapper.GetManagedWrapper<Coordinates>(aCoordinates_intf);
			return result;
		}

		/// <summary>
		/// The hotspot variant also rewraps the ref result and returns the native bool.
		/// </summary>
		public bool FillCoordinateCollectionForHotspot(ref Coordinates aCoordinates)
		{
			Coordinates_intf.ICoordinatesImplementation aCoordinates_intf = aCoordinates?.Implementation;
			var result = Implementation.FillCoordinateCollectionForHotspot(ref aCoordinates_intf);
			aCoordinates = BaseWrapper.GetManagedWrapper<Coordinates>(aCoordinates_intf);
			return result;
		}

		/// <summary>
		/// The nearest hotspot to the given location is reported through two ref ints, and the bool
		/// from the implementation is returned.
		/// </summary>
		public bool ClosestHotSpot(int aLocX, int aLocY, ref int aHotSpotX, ref int aHotSpotY)
		{
			return Implementation.ClosestHotSpot(aLocX, aLocY, ref aHotSpotX, ref aHotSpotY);
		}

		public bool ClosestAnchor_Coord(int aLocX, int aLocY, ref int aAnchorX, ref int aAnchorY)
		{
			return Implementation.ClosestAnchor_Coord(aLocX, aLocY, ref aAnchorX, ref aAnchorY);
		}

		/// <summary>
		/// ClosestAnchor_Index gives an index that AnchorIndexToCoord can turn back into
		/// coordinates. Both report through ref parameters and return the native bool.
		/// </summary>
		public bool ClosestAnchor_Index(int aLocX, int aLocY, ref int aAnchorIndex)
		{
			return Implementation.ClosestAnchor_Index(aLocX, aLocY, ref aAnchorIndex);
		}

		public bool AnchorIndexToCoord(int aAnchorIndex, ref int aAnchorX, ref int aAnchorY)
		{
			return Implementation.AnchorIndexToCoord(aAnchorIndex, ref aAnchorX, ref aAnchorY);
		}

		public void HighLight()
		{
			Implementation.HighLight();
		}

		public void ConnectivelyInValidate()
		{
			Implementation.ConnectivelyInValidate();
		}

		/// <summary>
		/// Net connect and jumper visibility each have their own hide and show calls, and the
		/// wrapper keeps no visibility flag.
		/// </summary>
		public void HideNetConnects()
		{
			Implementation.HideNetConnects();
		}

		public void ShowNetConnects()
		{
			Implementation.ShowNetConnects();
		}

		public void HideNetJumpers()
		{
			Implementation.HideNetJumpers();
		}

		public void ShowNetJumpers()
		{
			Implementation.ShowNetJumpers();
		}

		/// <summary>
		/// Both parameter-driven calls hand the list over as-is and return the implementation's
		/// bool.
		/// </summary>
		public bool SetState_FromParameters(RT_ParameterList.IParameterList aParameters)
		{
			return Implementation.SetState_FromParameters(aParameters);
		}

		public bool PrepareForParametricPlacement(RT_ParameterList.IParameterList aParameters)
		{
			return Implementation.PrepareForParametricPlacement(aParameters);
		}

		/// <summary>
		/// The rotation and move methods pass their ints through. MoveByXY and FastMoveByXY are
		/// separate native calls with identical arguments, and the wrapper does not relate them.
		/// </summary>
		public void FreeRotate(int ax, int ay)
		{
			Implementation.FreeRotate(ax, ay);
		}

		public void MoveByXY(int ax, int ay)
		{
			Implementation.MoveByXY(ax, ay);
		}

		public void FastMoveByXY(int ax, int ay)
		{
			Implementation.FastMoveByXY(ax, ay);
		}

		public void MoveToXY(int ax, int ay)
		{
			Implementation.MoveToXY(ax, ay);
		}

		/// <summary>
		/// The rotation angle is a double that is passed through unchanged.
		/// </summary>
		public void SetState_RotateBy(double aRotationAngle)
		{
			Implementation.SetState_RotateBy(aRotationAngle);
		}

		/// <summary>
		/// Swapping to the other side and mirroring take the same axis and mirror-operation
		/// arguments but call different native methods.
		/// </summary>
		public void SetState_SwapToOtherSide(int aAxis, RT_PCB.TMirrorOperation aMirrorOperation)
		{
			Implementation.SetState_SwapToOtherSide(aAxis, aMirrorOperation);
		}

		public void SetState_Mirror(int aAxis, RT_PCB.TMirrorOperation aMirrorOperation)
		{
			Implementation.SetState_Mirror(aAxis, aMirrorOperation);
		}

		public void SetState_SwapLayerPairs()
		{
			Implementation.SetState_SwapLayerPairs();
		}

		public void SetState_RotateAroundXY(int ax, int ay, double aRotationAngle)
		{
			Implementation.SetState_RotateAroundXY(ax, ay, aRotationAngle);
		}

		public bool GetState_DragTest(int aPntX, int aPntY)
		{
			return Implementation.GetState_DragTest(aPntX, aPntY);
		}

		/// <summary>
		/// These string getters back the IdentifierString, DescriptorString and DetailString
		/// properties. GetState_Handle has no property.
		/// </summary>
		public string GetState_Identifier()
		{
			return Implementation.GetState_Identifier();
		}

		public string GetState_DescriptorString()
		{
			return Implementation.GetState_DescriptorString();
		}

		public string GetState_DetailString()
		{
			return Implementation.GetState_DetailString();
		}

		public string GetState_Handle()
		{
			return Implementation.GetState_Handle();
		}

		public bool MaskIsDefinedOnLayer(RT_PCB.TV7_LayerWrapper aLayer)
		{
			return Implementation.MaskIsDefinedOnLayer(aLayer);
		}

		public void ResetIndex()
		{
			Implementation.ResetIndex();
		}

		public string GetState_ShortDescriptorString()
		{
			return Implementation.GetState_ShortDescriptorString();
		}

		/// <summary>
		/// Parameter import and export are split by format version, each version being a separate
		/// native method. Only Export_ToParameters_Version3 returns a bool.
		/// </summary>
		public void Import_FromParameters(RT_ParameterList.IParameterList aParameters)
		{
			Implementation.Import_FromParameters(aParameters);
		}

		public void Export_ToParameters(RT_ParameterList.IParameterList aParameters)
		{
			Implementation.Export_ToParameters(aParameters);
		}

		public void Import_FromParameters_Version4(RT_ParameterList.IParameterList aParameters)
		{
			Implementation.Import_FromParameters_Version4(aParameters);
		}

		public void Export_ToParameters_Version4(RT_ParameterList.IParameterList aParameters)
		{
			Implementation.Export_ToParameters_Version4(aParameters);
		}

		public void Import_FromParameters_Version6(RT_ParameterList.IParameterList aParameters)
		{
			Implementation.Import_FromParameters_Version6(aParameters);
		}

		public void Export_ToParameters_Version6(RT_ParameterList.IParameterList aParameters)
		{
			Implementation.Export_ToParameters_Version6(aParameters);
		}

		public void Import_FromParameters_Version7(RT_ParameterList.IParameterList aParameters)
		{
			Implementation.Import_FromParameters_Version7(aParameters);
		}

		public void Export_ToParameters_Version7(RT_ParameterList.IParameterList aParameters)
		{
			Implementation.Export_ToParameters_Version7(aParameters);
		}

		public int RequiredParamterSpace()
		{
			return Implementation.RequiredParamterSpace();
		}

		public void Import_FromParameters_Version3(RT_ParameterList.IParameterList aParameters)
		{
			Implementation.Import_FromParameters_Version3(aParameters);
		}

		public bool Export_ToParameters_Version3(RT_ParameterList.IParameterList aParameters)
		{
			return Implementation.Export_ToParameters_Version3(aParameters);
		}

		/// <summary>
		/// The transformed pad comes back wrapped as a Primitive, and aAplyExtendData defaults to
		/// false. RevertPadTransformation is a separate call.
		/// </summary>
		public Primitive ApplyPadTransformation(bool aAplyExtendData = false)
		{
			return BaseWrapper.GetManagedWrapper<Primitive>(Implementation.ApplyPadTransformation(aAplyExtendData));
		}

		public void RevertPadTransformation()
		{
			Implementation.RevertPadTransformation();
		}

		public bool IsRoom()
		{
			return Implementation.IsRoom();
		}

		/// <summary>
		/// ObjectIdUseOwner and LockedUseOwner are separate native queries from the plain ObjectID.
		/// </summary>
		public RT_PCB.TObjectId GetState_ObjectIdUseOwner()
		{
			return Implementation.GetState_ObjectIdUseOwner();
		}

		public bool GetState_LockedUseOwner()
		{
			return Implementation.GetState_LockedUseOwner();
		}

		/// <summary>
		/// The mask expansion for a given layer is an int, and HasMaskExpansion asks separately
		/// whether one applies.
		/// </summary>
		public int MaskExpansion(RT_PCB.TV7_LayerWrapper aMaskLayer)
		{
			return Implementation.MaskExpansion(aMaskLayer);
		}

		public bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper aMaskLayer)
		{
			return Implementation.HasMaskExpansion(aMaskLayer);
		}

		public void NormalizeComponentRotation()
		{
			Implementation.NormalizeComponentRotation();
		}

		public void RemoveFromGraphicalView()
		{
			Implementation.RemoveFromGraphicalView();
		}

		public bool HasPasteMaskExpansion()
		{
			return Implementation.HasPasteMaskExpansion();
		}

		public bool HasSolderMaskExpansion()
		{
			return Implementation.HasSolderMaskExpansion();
		}

		/// <summary>
		/// The touching-primitives container is passed as its IContainerImplementation. A null
		/// container stays null, and a non-matching Implementation throws InvalidCastException
		/// before the native call.
		/// </summary>
		public bool GetTouchingTracksArcs(Container aTouchingPrims, bool aIsLastState = false, bool aTreatViasAsTracks = false)
		{
			return Implementation.GetTouchingTracksArcs((AbstractContainer_intf.IContainerImplementation)aTouchingPrims?.Implementation, aIsLastState, aTreatViasAsTracks);
		}

		/// <summary>
		/// GetTouchedPadVia uses the same container cast, with the layer passed unchanged.
		/// </summary>
		public void GetTouchedPadVia(Container aNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper aLayer)
		{
			Implementation.GetTouchedPadVia((AbstractContainer_intf.IContainerImplementation)aNonNetPrimsToCheck?.Implementation, aLayer);
		}

		/// <summary>
		/// The board is passed as a Primitive implementation, so null clears it in the same way as
		/// the other board setters.
		/// </summary>
		public void SetState_Board(Primitive aBoard)
		{
			Implementation.SetState_Board(aBoard?.Implementation);
		}

		/// <summary>
		/// The Calculated getters are each a separate native call, and the wrapper caches none of
		/// their results.
		/// </summary>
		public int GetState_Calculated_RoutingMinWidth()
		{
			return Implementation.GetState_Calculated_RoutingMinWidth();
		}

		public RT_PCB.TNetTopology GetState_Calculated_Topology()
		{
			return Implementation.GetState_Calculated_Topology();
		}

		public int GetState_Calculated_RoutingViaWidth()
		{
			return Implementation.GetState_Calculated_RoutingViaWidth();
		}

		public int GetState_Calculated_ReliefConductorWidth()
		{
			return Implementation.GetState_Calculated_ReliefConductorWidth();
		}

		public int GetState_Calculated_ReliefEntries()
		{
			return Implementation.GetState_Calculated_ReliefEntries();
		}

		public int GetState_Calculated_ReliefAirGap()
		{
			return Implementation.GetState_Calculated_ReliefAirGap();
		}

		public int GetState_Calculated_PasteMaskExpansion()
		{
			return Implementation.GetState_Calculated_PasteMaskExpansion();
		}

		public bool GetState_Calculated_PasteMaskEnabled()
		{
			return Implementation.GetState_Calculated_PasteMaskEnabled();
		}

		public int GetState_Calculated_SolderMaskExpansion()
		{
			return Implementation.GetState_Calculated_SolderMaskExpansion();
		}

		public int GetState_Calculated_PowerPlaneClearance()
		{
			return Implementation.GetState_Calculated_PowerPlaneClearance();
		}

		public int GetState_Calculated_PowerPlaneReliefExpansion()
		{
			return Implementation.GetState_Calculated_PowerPlaneReliefExpansion();
		}

		public RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle()
		{
			return Implementation.GetState_Calculated_PowerPlaneConnectStyle();
		}

		/// <summary>
		/// These two methods convert between a mask expansion, as an int, and a percentage, as a
		/// double, on a given layer. Both computations happen in the implementation.
		/// </summary>
		public int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper aLayer, double aMaskPercentage)
		{
			return Implementation.GetState_MaskExpansionFromPercentageOnLayer(aLayer, aMaskPercentage);
		}

		public double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper aLayer, int aMaskExpansion)
		{
			return Implementation.GetState_MaskPercentageFromExpansionOnLayer(aLayer, aMaskExpansion);
		}

		/// <summary>
		/// Selection is set through SetProperty_Selected, which also backs the Selected property,
		/// and separately through SetSelectedBitField. The wrapper does not say how the two differ.
		/// </summary>
		public bool GetProperty_Selected()
		{
			return Implementation.GetProperty_Selected();
		}

		public void SetProperty_Selected(bool b)
		{
			Implementation.SetProperty_Selected(b);
		}

		public void SetSelectedBitField(bool b)
		{
			Implementation.SetSelectedBitField(b);
		}

		/// <summary>
		/// The single-flag queries and their setters from here on each forward one bool. No setter
		/// calls anything but its own native method.
		/// </summary>
		public bool DisplayOnHiddenLayers()
		{
			return Implementation.DisplayOnHiddenLayers();
		}

		public bool PrimUsed()
		{
			return Implementation.PrimUsed();
		}

		public void SetPrimUsed(bool b)
		{
			Implementation.SetPrimUsed(b);
		}

		public bool DRCError()
		{
			return Implementation.DRCError();
		}

		public void SetRealTimeDRCError(bool b)
		{
			Implementation.SetRealTimeDRCError(b);
		}

		/// <summary>
		/// MiscFlag1, MiscFlag2 and MiscFlag3 are three independent flags.
		/// </summary>
		public bool MiscFlag1()
		{
			return Implementation.MiscFlag1();
		}

		public void SetMiscFlag1(bool b)
		{
			Implementation.SetMiscFlag1(b);
		}

		public bool MiscFlag2()
		{
			return Implementation.MiscFlag2();
		}

		public void SetMiscFlag2(bool b)
		{
			Implementation.SetMiscFlag2(b);
		}

		public bool MiscFlag3()
		{
			return Implementation.MiscFlag3();
		}

		public void SetMiscFlag3(bool b)
		{
			Implementation.SetMiscFlag3(b);
		}

		public bool EnableDraw()
		{
			return Implementation.EnableDraw();
		}

		public void SetEnableDraw(bool b)
		{
			Implementation.SetEnableDraw(b);
		}

		public bool Moveable()
		{
			return Implementation.Moveable();
		}

		public void SetMoveable(bool b)
		{
			Implementation.SetMoveable(b);
		}

		public bool GetUserRouted()
		{
			return Implementation.GetUserRouted();
		}

		public void SetUserRouted(bool b)
		{
			Implementation.SetUserRouted(b);
		}

		public bool TearDrop()
		{
			return Implementation.TearDrop();
		}

		public void SetTearDrop(bool b)
		{
			Implementation.SetTearDrop(b);
		}

		/// <summary>
		/// IsTenting and its top and bottom variants are separate native flags. SwapTenting further
		/// down is its own call.
		/// </summary>
		public bool IsTenting()
		{
			return Implementation.IsTenting();
		}

		public void SetIsTenting(bool b)
		{
			Implementation.SetIsTenting(b);
		}

		public bool IsTenting_Top()
		{
			return Implementation.IsTenting_Top();
		}

		public void SetIsTenting_Top(bool b)
		{
			Implementation.SetIsTenting_Top(b);
		}

		public bool IsTenting_Bottom()
		{
			return Implementation.IsTenting_Bottom();
		}

		public void SetIsTenting_Bottom(bool b)
		{
			Implementation.SetIsTenting_Bottom(b);
		}

		public bool IsPasteEnabled_Top()
		{
			return Implementation.IsPasteEnabled_Top();
		}

		public void SetIsPasteEnabled_Top(bool b)
		{
			Implementation.SetIsPasteEnabled_Top(b);
		}

		public bool IsPasteEnabled_Bottom()
		{
			return Implementation.IsPasteEnabled_Bottom();
		}

		public void SetIsPasteEnabled_Bottom(bool b)
		{
			Implementation.SetIsPasteEnabled_Bottom(b);
		}

		public bool IsTestPoint_Top()
		{
			return Implementation.IsTestPoint_Top();
		}

		public void SetIsTestPoint_Top(bool b)
		{
			Implementation.SetIsTestPoint_Top(b);
		}

		public bool IsTestPoint_Bottom()
		{
			return Implementation.IsTestPoint_Bottom();
		}

		public void SetIsTestPoint_Bottom(bool b)
		{
			Implementation.SetIsTestPoint_Bottom(b);
		}

		public bool IsAssyTestPoint_Top()
		{
			return Implementation.IsAssyTestPoint_Top();
		}

		public void SetIsAssyTestPoint_Top(bool b)
		{
			Implementation.SetIsAssyTestPoint_Top(b);
		}

		public bool IsAssyTestPoint_Bottom()
		{
			return Implementation.IsAssyTestPoint_Bottom();
		}

		public void SetIsAssyTestPoint_Bottom(bool b)
		{
			Implementation.SetIsAssyTestPoint_Bottom(b);
		}

		/// <summary>
		/// Only a getter exists for IsGroup, so group status cannot be set through this wrapper.
		/// </summary>
		public bool IsGroup()
		{
			return Implementation.IsGroup();
		}

		public bool IsKeepout()
		{
			return Implementation.IsKeepout();
		}

		public void SetIsKeepout(bool b)
		{
			Implementation.SetIsKeepout(b);
		}

		public bool IsSmartUnion()
		{
			return Implementation.IsSmartUnion();
		}

		public bool AllowGlobalEdit()
		{
			return Implementation.AllowGlobalEdit();
		}

		public void SetAllowGlobalEdit(bool b)
		{
			Implementation.SetAllowGlobalEdit(b);
		}

		public bool PolygonOutline()
		{
			return Implementation.PolygonOutline();
		}

		public void SetPolygonOutline(bool b)
		{
			Implementation.SetPolygonOutline(b);
		}

		public bool TempLocked()
		{
			return Implementation.TempLocked();
		}

		public void SetTempLocked(bool b)
		{
			Implementation.SetTempLocked(b);
		}

		/// <summary>
		/// InBoard is settable here, while WasInBoard above is read-only.
		/// </summary>
		public bool InBoard()
		{
			return Implementation.InBoard();
		}

		public void SetInBoard(bool b)
		{
			Implementation.SetInBoard(b);
		}

		public bool InPolygon()
		{
			return Implementation.InPolygon();
		}

		public void SetInPolygon(bool b)
		{
			Implementation.SetInPolygon(b);
		}

		public bool InComponent()
		{
			return Implementation.InComponent();
		}

		public void SetInComponent(bool b)
		{
			Implementation.SetInComponent(b);
		}

		public bool InNet()
		{
			return Implementation.InNet();
		}

		public void SetInNet(bool b)
		{
			Implementation.SetInNet(b);
		}

		public bool InCoordinate()
		{
			return Implementation.InCoordinate();
		}

		public void SetInCoordinate(bool b)
		{
			Implementation.SetInCoordinate(b);
		}

		public bool InDimension()
		{
			return Implementation.InDimension();
		}

		public void SetInDimension(bool b)
		{
			Implementation.SetInDimension(b);
		}

		public bool InPolygonUnshelving()
		{
			return Implementation.InPolygonUnshelving();
		}

		public void SetInPolygonUnshelving(bool b)
		{
			Implementation.SetInPolygonUnshelving(b);
		}

		public bool IsElectricalPrim()
		{
			return Implementation.IsElectricalPrim();
		}

		/// <summary>
		/// Saveability is asked per file-format version, and the version value is passed through.
		/// </summary>
		public bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion aRequiredVersion)
		{
			return Implementation.IsSaveable(aRequiredVersion);
		}

		public uint GetHighLightColor()
		{
			return Implementation.GetHighLightColor();
		}

		/// <summary>
		/// The logical net, component and polygon are returned as Group wrappers. The differential
		/// pair is returned as a Primitive.
		/// </summary>
		public Group GetLogicalNet()
		{
			return BaseWrapper.GetManagedWrapper<Group>(Implementation.GetLogicalNet());
		}

		public Group GetLogicalComponent()
		{
			return BaseWrapper.GetManagedWrapper<Group>(Implementation.GetLogicalComponent());
		}

		public Group GetLogicalPolygon()
		{
			return BaseWrapper.GetManagedWrapper<Group>(Implementation.GetLogicalPolygon());
		}

		public Primitive GetLogicalDifferentialPair()
		{
			return BaseWrapper.GetManagedWrapper<Primitive>(Implementation.GetLogicalDifferentialPair());
		}

		public int GetBoardOriginX()
		{
			return Implementation.GetBoardOriginX();
		}

		public int GetBoardOriginY()
		{
			return Implementation.GetBoardOriginY();
		}

		public bool DrawUsingViolationColor()
		{
			return Implementation.DrawUsingViolationColor();
		}

		/// <summary>
		/// Handle creation is split into HandleNeeded, CreateHandle and DestroyHandle, which the
		/// wrapper does not sequence.
		/// </summary>
		public bool HandleNeeded()
		{
			return Implementation.HandleNeeded();
		}

		public void CreateHandle()
		{
			Implementation.CreateHandle();
		}

		public void DestroyHandle()
		{
			Implementation.DestroyHandle();
		}

		public void ResetUniqueIds()
		{
			Implementation.ResetUniqueIds();
		}

		public void ResetGuids()
		{
			Implementation.ResetGuids();
		}

		/// <summary>
		/// All eight preview arguments are passed in order in one call. The PreviewColor and
		/// PreviewOpacity properties reach the same kind of values through separate calls.
		/// </summary>
		public void SetState_Preview(bool enable, uint color, float opacity, int z, int height, float sX, float sY, float sZ)
		{
			Implementation.SetState_Preview(enable, color, opacity, z, height, sX, sY, sZ);
		}

		/// <summary>
		/// The net list container is cast to IContainerImplementation, with null passing through.
		/// </summary>
		public void GatherConnectedNets(Container aNetList)
		{
			Implementation.GatherConnectedNets((AbstractContainer_intf.IContainerImplementation)aNetList?.Implementation);
		}

		public void SwapAssemblyTestPoint()
		{
			Implementation.SwapAssemblyTestPoint();
		}

		public void SwapFabricationTestPoint()
		{
			Implementation.SwapFabricationTestPoint();
		}

		public void SwapTenting()
		{
			Implementation.SwapTenting();
		}

		/// <summary>
		/// Compares implementations rather than wrappers, and passing null hands null to the
		/// implementation.
		/// </summary>
		public bool IsEqualTo(Primitive aPrimitive)
		{
			return Implementation.IsEqualTo(aPrimitive?.Implementation);
		}

		public bool HasOwnPropertiesDialog()
		{
			return Implementation.HasOwnPropertiesDialog();
		}

		/// <summary>
		/// The forbidden layer set is returned as a native interface without wrapping.
		/// </summary>
		public RT_PCB.IPCB_LayerSet GetForbiddenLayers()
		{
			return Implementation.GetForbiddenLayers();
		}

		public RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement()
		{
			return Implementation.DefaultLayerForPlacement();
		}

		/// <summary>
		/// The board is optional here; when left at null, null is what the implementation receives.
		/// </summary>
		public bool TryReplaceLayerByKind(RT_PCB.IMechanicalLayerKindMap aLayerMap, RT_PCB.TMechanicalLayerKind aKind, Primitive aBoard = null)
		{
			return Implementation.TryReplaceLayerByKind(aLayerMap, aKind, aBoard?.Implementation);
		}

		public bool TryReplaceLayerByKindMap(RT_PCB.IMechanicalLayerKindMap aLayerMap, Primitive aBoard = null)
		{
			return Implementation.TryReplaceLayerByKindMap(aLayerMap, aBoard?.Implementation);
		}

		/// <summary>
		/// TryReplaceLayerByLayer takes the board first and has no default, unlike the two methods
		/// above.
		/// </summary>
		public void TryReplaceLayerByLayer(Primitive aBoard, RT_PCB.ILayersMap aLayerMap)
		{
			Implementation.TryReplaceLayerByLayer(aBoard?.Implementation, aLayerMap);
		}

		public void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper aLayer)
		{
			Implementation.SwitchOnManualExpansionMode(aLayer);
		}

		/// <summary>
		/// The geometric primitive is returned as its native interface, with no managed wrapper.
		/// </summary>
		public PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive()
		{
			return Implementation.DMGeometricPrimitive();
		}

		public bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet aKeepoutRestrictionsSet)
		{
			return Implementation.InKeepoutRestriction(aKeepoutRestrictionsSet);
		}

		/// <summary>
		/// The pad argument is unwrapped to its implementation, with null passing through.
		/// </summary>
		public void ApplyPadSpecificProperties(Primitive aPad)
		{
			Implementation.ApplyPadSpecificProperties(aPad?.Implementation);
		}

		public bool IsSplitPlaneRegion()
		{
			return Implementation.IsSplitPlaneRegion();
		}

		public void SetKeepoutIfPrimOnKeepOutLayer()
		{
			Implementation.SetKeepoutIfPrimOnKeepOutLayer();
		}

		public string HelpObjectIDStrings()
		{
			return Implementation.HelpObjectIDStrings();
		}

		public bool IsData3DDefined()
		{
			return Implementation.IsData3DDefined();
		}

		/// <summary>
		/// NewSharedUnion and NeedsToProcessSharedUnion operate on the shared-union state that the
		/// vSharedUnion accessors expose.
		/// </summary>
		public void NewSharedUnion()
		{
			Implementation.NewSharedUnion();
		}

		public bool NeedsToProcessSharedUnion()
		{
			return Implementation.NeedsToProcessSharedUnion();
		}

		/// <summary>
		/// The managed delegate is converted by ProcPrimitiveWrapper.Create into the form the
		/// implementation accepts. When aProc runs, and how often, is decided by the
		/// implementation.
		/// </summary>
		public void ExpandPrimitive(Action<Primitive> aProc)
		{
			Implementation.ExpandPrimitive(ProcPrimitiveWrapper.Create(aProc));
		}

		/// <summary>
		/// Two separate clearing calls are forwarded, and the wrapper does not order them.
		/// </summary>
		public void HandleBeforeClear()
		{
			Implementation.HandleBeforeClear();
		}

		public void HandleClear()
		{
			Implementation.HandleClear();
		}

		/// <summary>
		/// The properties from here on are thin pairs over the accessor methods above, and none of
		/// them holds a value in the wrapper.
		/// </summary>
		public bool QueuedForRedraw
		{
			get { return GetQueuedForRedraw();}
			set { SetQueuedForRedraw(value);}
		}

		public Primitive OwnerBoard
		{
			get { return GetInstance_OwnerBoard();}
			set { SetInstance_OwnerBoard(value);}
		}

		public RT_PCB.TObjectId ObjectID { get { return GetInstance_ObjectID();} }

		public RT_PCB.TV7_LayerWrapper Layer
		{
			get { return GetInstance_Layer();}
			set { SetInstance_Layer(value);}
		}

		/// <summary>
		/// vIndexForSave reads and writes the native save index.
		/// </summary>
		public int vIndexForSave
		{
			get { return GetState_IndexForSave();}
			set { SetState_IndexForSave(value);}
		}

		public Primitive vNext
		{
			get { return GetProperty_VNext();}
			set { SetProperty_VNext(value);}
		}

		public Primitive vPrev
		{
			get { return GetProperty_VPrev();}
			set { SetProperty_VPrev(value);}
		}

		public Primitive vTail
		{
			get { return GetProperty_VTail();}
			set { SetProperty_VTail(value);}
		}

		public uint LocalUniqueID { get { return GetState_LocalUniqueID();} }

		public Guid GUID
		{
			get { return GetGuid();}
			set { SetGuid(value);}
		}

		/// <summary>
		/// BitField1 uses GetBitField1 and SetBitField1.
		/// </summary>
		public ushort BitField1
		{
			get { return GetBitField1();}
			set { SetBitField1(value);}
		}

		/// <summary>
		/// Bitfield2 and Bitfield3 are spelled differently from BitField1 and read through the
		/// GetState_ getters.
		/// </summary>
		public byte Bitfield2
		{
			get { return GetState_BitField2();}
			set { SetBitField2(value);}
		}

		public ushort Bitfield3
		{
			get { return GetState_BitField3();}
			set { SetBitField3(value);}
		}

		public ushort vIndex
		{
			get { return GetState_vIndex();}
			set { SetState_vIndex(value);}
		}

		public ushort vTag
		{
			get { return GetState_vTag();}
			set { SetState_vTag(value);}
		}

		public bool IsModifying
		{
			get { return GetOperState_IsModifying();}
			set { SetOperState_IsModifying(value);}
		}

		public byte SelectionMemoryFlags
		{
			get { return GetOperState_SelectionMemoryFlags();}
			set { SetOperState_SelectionMemoryFlags(value);}
		}

		/// <summary>
		/// UnionID and UnionIndex are aliases: both read and write OperState_UnionIndex. Setting
		/// UnionID to 5 is the same native call as setting UnionIndex to 5.
		/// </summary>
		public int UnionID
		{
			get { return GetOperState_UnionIndex();}
			set { SetOperState_UnionIndex(value);}
		}

		public int UnionIndex
		{
			get { return GetOperState_UnionIndex();}
			set { SetOperState_UnionIndex(value);}
		}

		public Primitive BackConnectedPrim
		{
			get { return GetOperState_BackConnectedPrim();}
			set { SetOperState_BackConnectedPrim(value);}
		}

		public Primitive ForwardConnectedPrim
		{
			get { return GetOperState_ForwardConnectedPrim();}
			set { SetOperState_ForwardConnectedPrim(value);}
		}

		/// <summary>
		/// vConnectiveNode exposes the raw pointer unchanged.
		/// </summary>
		public IntPtr vConnectiveNode
		{
			get { return GetOperState_ConnectiveNode();}
			set { SetOperState_ConnectiveNode(value);}
		}

		public uint PreviewColor
		{
			get { return GetOperState_PreviewColor();}
			set { SetOperState_PreviewColor(value);}
		}

		public float PreviewOpacity
		{
			get { return GetOperState_PreviewOpacity();}
			set { SetOperState_PreviewOpacity(value);}
		}

		public Group vPolygon
		{
			get { return GetOperState_vPolygon();}
			set { SetOperState_vPolygon(value);}
		}

		public Group vNet
		{
			get { return GetOperState_vNet();}
			set { SetOperState_vNet(value);}
		}

		public Group vComponent
		{
			get { return GetOperState_vComponent();}
			set { SetOperState_vComponent(value);}
		}

		public Group vCoordinate
		{
			get { return GetOperState_vCoordinate();}
			set { SetOperState_vCoordinate(value);}
		}

		public Group vDimension
		{
			get { return GetOperState_vDimension();}
			set { SetOperState_vDimension(value);}
		}

		public Group vLibComponent
		{
			get { return GetOperState_vLibComponent();}
			set { SetOperState_vLibComponent(value);}
		}

		public IntPtr FPGAPin
		{
			get { return GetOperState_FFPGAPin();}
			set { SetOperState_FFPGAPin(value);}
		}

		public int SubPolyIndex
		{
			get { return GetOperState_SubPolyIndex();}
			set { SetOperState_SubPolyIndex(value);}
		}

		/// <summary>
		/// The three timestamp properties map one for one to the creation, touch and deletion
		/// accessors.
		/// </summary>
		public uint CreationTimestamp
		{
			get { return GetOperState_CreationTimestamp();}
			set { SetOperState_CreationTimestamp(value);}
		}

		public uint TouchTimestamp
		{
			get { return GetOperState_TouchTimestamp();}
			set { SetOperState_TouchTimestamp(value);}
		}

		public uint DeletionTimestamp
		{
			get { return GetOperState_DeletionTimestamp();}
			set { SetOperState_DeletionTimestamp(value);}
		}

		/// <summary>
		/// The Violations setter inherits the container cast, so a non-matching Container throws
		/// InvalidCastException.
		/// </summary>
		public Container Violations
		{
			get { return GetOperState_Violations();}
			set { SetOperState_Violations(value);}
		}

		public RT_PCB.IPCB_SharedUnion vSharedUnion
		{
			get { return GetOperState_vSharedUnion();}
			set { SetOperState_vSharedUnion(value);}
		}

		public Primitive SharedUnionOwner
		{
			get { return GetOperState_SharedUnionOwner();}
			set { SetOperState_SharedUnionOwner(value);}
		}

		/// <summary>
		/// Paste and solder mask each expose plain, Manual, ManualDirect, Mode and ModeDirect
		/// properties. Every one of them uses its own native accessor, and the wrapper keeps them
		/// in step only as far as the implementation does.
		/// </summary>
		public int PasteMaskExpansion
		{
			get { return GetState_PasteMaskExpansion();}
			set { SetState_PasteMaskExpansion(value);}
		}

		public int PasteMaskManualExpansion
		{
			get { return GetState_PasteMaskManualExpansion();}
			set { SetState_PasteMaskManualExpansion(value);}
		}

		public int PasteMaskManualExpansionDirect
		{
			get { return GetState_PasteMaskManualExpansionDirect();}
			set { SetState_PasteMaskManualExpansionDirect(value);}
		}

		public RT_PCB.TMaskExpansionMode PasteMaskExpansionMode
		{
			get { return GetState_PasteMaskExpansionMode();}
			set { SetState_PasteMaskExpansionMode(value);}
		}

		public RT_PCB.TMaskExpansionMode PasteMaskExpansionModeDirect
		{
			get { return GetState_PasteMaskExpansionModeDirect();}
			set { SetState_PasteMaskExpansionModeDirect(value);}
		}

		public bool PasteMaskEnabled
		{
			get { return GetState_PasteMaskEnabled();}
			set { SetState_PasteMaskEnabled(value);}
		}

		public bool PasteMaskManualEnabled
		{
			get { return GetState_PasteMaskManualEnabled();}
			set { SetState_PasteMaskManualEnabled(value);}
		}

		public bool PasteMaskUsePercent
		{
			get { return GetState_PasteMaskUsePercent();}
			set { SetState_PasteMaskUsePercent(value);}
		}

		public bool PasteMaskManualUsePercent
		{
			get { return GetState_PasteMaskManualUsePercent();}
			set { SetState_PasteMaskManualUsePercent(value);}
		}

		public double PasteMaskPercent
		{
			get { return GetState_PasteMaskPercent();}
			set { SetState_PasteMaskPercent(value);}
		}

		public double PasteMaskManualPercent
		{
			get { return GetState_PasteMaskManualPercent();}
			set { SetState_PasteMaskManualPercent(value);}
		}

		public int SolderMaskExpansion
		{
			get { return GetState_SolderMaskExpansion();}
			set { SetState_SolderMaskExpansion(value);}
		}

		public int SolderMaskManualExpansion
		{
			get { return GetState_SolderMaskManualExpansion();}
			set { SetState_SolderMaskManualExpansion(value);}
		}

		public int SolderMaskManualExpansionDirect
		{
			get { return GetState_SolderMaskManualExpansionDirect();}
			set { SetState_SolderMaskManualExpansionDirect(value);}
		}

		public RT_PCB.TMaskExpansionMode SolderMaskExpansionMode
		{
			get { return GetState_SolderMaskExpansionMode();}
			set { SetState_SolderMaskExpansionMode(value);}
		}

		public RT_PCB.TMaskExpansionMode SolderMaskExpansionModeDirect
		{
			get { return GetState_SolderMaskExpansionModeDirect();}
			set { SetState_SolderMaskExpansionModeDirect(value);}
		}

		public bool Selected
		{
			get { return GetProperty_Selected();}
			set { SetProperty_Selected(value);}
		}

		public bool IsPreRoute
		{
			get { return GetProperty_IsPreRoute();}
			set { SetProperty_IsPreRoute(value);}
		}

		/// <summary>
		/// Enabled and its Direct and v-prefixed variants are independent properties over the seven
		/// separate native flags.
		/// </summary>
		public bool Enabled
		{
			get { return GetProperty_Enabled();}
			set { SetProperty_Enabled(value);}
		}

		public bool Enabled_Direct
		{
			get { return GetProperty_Enabled_Direct();}
			set { SetProperty_Enabled_Direct(value);}
		}

		public bool Enabled_vNet
		{
			get { return GetProperty_Enabled_vNet();}
			set { SetProperty_Enabled_vNet(value);}
		}

		public bool Enabled_vPolygon
		{
			get { return GetProperty_Enabled_vPolygon();}
			set { SetProperty_Enabled_vPolygon(value);}
		}

		public bool Enabled_vComponent
		{
			get { return GetProperty_Enabled_vComponent();}
			set { SetProperty_Enabled_vComponent(value);}
		}

		public bool Enabled_vCoordinate
		{
			get { return GetProperty_Enabled_vCoordinate();}
			set { SetProperty_Enabled_vCoordinate(value);}
		}

		public bool Enabled_vDimension
		{
			get { return GetProperty_Enabled_vDimension();}
			set { SetProperty_Enabled_vDimension(value);}
		}

		public bool DynamicDraw
		{
			get { return Get_DynamicDraw();}
			set { Set_DynamicDraw(value);}
		}

		/// <summary>
		/// DetailString, DescriptorString and IdentifierString are read-only, and each is built by
		/// the implementation on every read.
		/// </summary>
		public string DetailString { get { return GetState_DetailString();} }

		public string DescriptorString { get { return GetState_DescriptorString();} }

		public string IdentifierString { get { return GetState_Identifier();} }

		public bool DrawAsPreview
		{
			get { return Get_DrawAsPreview();}
			set { Set_DrawAsPreview(value);}
		}

		public bool UserRouted
		{
			get { return GetUserRouted();}
			set { SetUserRouted(value);}
		}

		/// <summary>
		/// Returns the object itself typed as _InSelectionMemory, so nothing is allocated and the
		/// view shares all state. For example, prim.InSelectionMemory[2] = true calls
		/// SetProperty_InSelectionMemory(2, true).
		/// </summary>
		public Primitive._InSelectionMemory InSelectionMemory
		{
			get { return this; }
		}

		/// <summary>
		/// Implemented explicitly, so this indexer is reachable only through the _InSelectionMemory
		/// view.
		/// </summary>
		bool Primitive._InSelectionMemory.this [int memoryIndex]
		{
			get { return GetProperty_InSelectionMemory(memoryIndex);}
			set { SetProperty_InSelectionMemory(memoryIndex, value);}
		}

		public bool DanglingEnd1
		{
			get { return GetProperty_DanglingEnd1();}
			set { SetProperty_DanglingEnd1(value);}
		}

		public bool DanglingEnd2
		{
			get { return GetProperty_DanglingEnd2();}
			set { SetProperty_DanglingEnd2(value);}
		}

 		/// <summary>
 		/// DRCErrorColor, DRCState and WasInBoard only have getters.
 		/// </summary>
 		public uint DRCErrorColor { get { return GetDRCErrorColor();} }

 		public RT_PCB.TDRCState DRCState { get { return GetDRCState();} }

 		public bool WasInBoard { get { return GetProperty_WasInBoard();} }

		public bool ForceHollowDashedDraw
		{
			get { return GetProperty_ForceHollowDashedDraw();}
			set { SetProperty_ForceHollowDashedDraw(value);}
		}

		public bool ForceHollowHatchedDraw
		{
			get { return GetProperty_ForceHollowHatchedDraw();}
			set { SetProperty_ForceHollowHatchedDraw(value);}
		}

		public bool IsModified { get { return GetIsModified();} }

		/// <summary>
		/// Named PrimitiveInBackground, although it uses the InBackground accessors.
		/// </summary>
		public bool PrimitiveInBackground
		{
			get { return GetProperty_InBackground();}
			set { SetProperty_InBackground(value);}
		}

		public string UniqueID
		{
			get { return GetProperty_UniqueID();}
			set { SetProperty_UniqueID(value);}
		}

		public RT_PCB.TKeepoutRestrictionsSet KeepoutRestrictions
		{
			get { return GetProperty_KeepoutRestrictions();}
			set { SetProperty_KeepoutRestrictions(value);}
		}

		/// <summary>
		/// KeepoutEnabled is read-only and comes from its own native call rather than from
		/// KeepoutRestrictions.
		/// </summary>
		public bool KeepoutEnabled { get { return Get_KeepoutEnabled();} }

		public RT_PCB.TCoordPointWrapper Location
		{
			get { return GetState_Location();}
			set { SetState_Location(value);}
		}

		/// <summary>
		/// The x and y properties use the Getstate_x, Getstate_y, Setstate_x and Setstate_y
		/// accessors.
		/// </summary>
		public int x
		{
			get { return Getstate_x();}
			set { Setstate_x(value);}
		}

		public int y
		{
			get { return Getstate_y();}
			set { Setstate_y(value);}
		}

		public T3DData Data3D { get { return GetProperty_3DData();} }

		public RT_PCB.IMechanicalLayerKindMap LayerKindMap
		{
			get { return GetState_LayerKindMap();}
			set { SetState_LayerKindMap(value);}
		}

		public double PropagationDelay
		{
			get { return GetState_PropagationDelay();}
			set { SetState_PropagationDelay(value);}
		}

		public bool InDRCCheck
		{
			get { return GetState_InDRCCheck();}
			set { SetState_InDRCCheck(value);}
		}

		/// <summary>
		/// IsEmbeddedComponentCavity only has a getter.
		/// </summary>
		public bool IsEmbeddedComponentCavity { get { return GetState_IsEmbeddedComponentCavity();} }

		public Primitive PadOwner
		{
			get { return GetState_PadOwner();}
			set { SetState_PadOwner(value);}
		}

		/// <summary>
		/// DMPrimitive is read-only and unwrapped.
		/// </summary>
		public PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive DMPrimitive { get { return GetProperty_DMPrimitive();} }

		/// <summary>
		/// Hides the base Implementation with new to give a typed view of the same field. A null
		/// field gives null, so later calls throw NullReferenceException, and a field holding
		/// another type throws InvalidCastException on every access.
		/// </summary>
		internal new Datalib0_intf.IPrimitiveImplementation Implementation
		{
			get { return (Datalib0_intf.IPrimitiveImplementation)implementation; }
		}

		/// <summary>
		/// The nested interface declares only a bool indexer keyed by memory index.
		/// </summary>
		public interface _InSelectionMemory
		{
			bool this [int memoryIndex]
			{
				get;
				set;
			}
		}
	}
}
