/*
 * Declares a COM-visible, IUnknown-based interface for a manager that holds meshes. Meshes can be
 * added from a string, a mesh object, a contour polygon or a file, and each of these calls returns
 * an Int32. DeleteMesh, GetMesh and the view-mode accessors each take an Int32 id. Wrapper members
 * pair a native IntPtr with a managed object, and DoDispose takes a flag about the native wrapper.
 * Point lookups return a one-byte boolean and pass their other results back through ref
 * parameters.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;
#pragma warning disable CS8019 // Quieten Unnecessary using directive
using System.Collections.Immutable;
using Melnotro.edp.Runtime;
using Melnotro.Runtime;
using Allegro42_rt;
using MelnotroEDP_MWF_DOCODBIntegration;
using Melnotro.edp.Classes;
using ENG_BOARD_PANELIZE;
using Melnotro.Framework.Graphics;
using BaseImplementation_intf;
using Enum_By_Value_intf;
using Enum_By_Field_intf;
using GraphicalInterface;
using RT_Melnotro;
using RT_MelnotroCRM;
using RT_MelnotroFiles;
using RT_ApplicationConfiguration;
using RT_ComponentManager;
using RT_CS;
using RT_Database;
using RT_DatabaseWrapper;
using RT_DataSpec;
using RT_DebugTrace;
using RT_Delegate_Event;
using RT_DXP;
using RT_DXPKernel;
using static Melnotro.Pcb.Common.RT_Geometry;
using RT_GlobalClass;
using RT_INI;
using RT_Log;
using RT_Math;
using RT_Message;
using RT_PCB;
using RT_PCB3D;
using RT_PCBComponentAnalysis;
using RT_Pcb2DataModel;
using RT_Preferences;
using RT_Primitives;
using RT_PrjPcb;
using RT_Property;
using RT_Registry;
using RT_RouteTopo;
using RT_ScriptEngine;
using RT_Selection;
using RT_String;
using RT_TerminalStub;
using RT_View;
using RT_Vision;
using RT_WindowsRegistry;
using ToSBindings.RT_PCB;
using SimulationMeshEnumerable_intf;


namespace PCBSimulation_intf
{
		[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("a6ce858c-8141-5070-8dc6-47b8061c8fd8")]
		public partial interface ISimulationManagerImplementation: BaseImplementation_intf.IBaseImplementation
		{
				
				/// <summary>
				/// The getter returns the native side as a raw IntPtr, and SetNativeWrapper accepts
				/// the same kind of value, so the pair lets a caller read or replace it.
				/// </summary>
				public System.IntPtr GetOrCreateNativeWrapper();
				
				public void SetNativeWrapper(System.IntPtr argValue);
				
				[return: MarshalAsAttribute(UnmanagedType.Interface)]
				public System.Object GetOrCreateManagedWrapper();
				
				public void SetManagedWrapper([In][MarshalAsAttribute(UnmanagedType.Interface)] System.Object argValue);
				
				/// <summary>
				/// The flag is marshaled as a single byte (I1) rather than the default four-byte
				/// Win32 BOOL, so native callers must pass exactly one byte.
				/// </summary>
				public void DoDispose([MarshalAsAttribute(UnmanagedType.I1)] System.Boolean argDestroyNativeWrapper);
				
				public void InitAfterCreation();

				[return: MarshalAsAttribute(UnmanagedType.Interface)]
				public SimulationMeshEnumerable_intf.ISimulationMeshEnumerable GetProperty_MeshHash();

				public void ClearMeshes();

				/// <summary>
				/// The mesh text crosses as a BSTR, and the Int32 return is the only value handed
				/// back to the caller.
				/// </summary>
				public System.Int32 AddMesh([In][MarshalAsAttribute(UnmanagedType.BStr)] System.String argMeshString,[In]RT_PCB.TV7_LayerWrapper argLayer);

				public System.Int32 AddMeshObject([In][MarshalAsAttribute(UnmanagedType.Interface)] RT_PCB.IPCB_MeshObject argMeshObject,[In]RT_PCB.TV7_LayerWrapper argLayer);

				/// <summary>
				/// argZ and argColor are passed by value with no marshaling attribute, so the color
				/// travels as a plain 32-bit unsigned integer.
				/// </summary>
				public System.Int32 AddPolygonMesh([In][MarshalAsAttribute(UnmanagedType.Interface)] RT_PCB.IPCB_Contour argShape,System.Int32 argZ,System.UInt32 argColor,[In]RT_PCB.TV7_LayerWrapper argLayer);

				/// <summary>
				/// The file path crosses as a BSTR, and this call returns an Int32 in the same way
				/// as the Add methods.
				/// </summary>
				public System.Int32 LoadMeshFile([In][MarshalAsAttribute(UnmanagedType.BStr)] System.String argMeshFile);

				[return: MarshalAsAttribute(UnmanagedType.I1)]
				public System.Boolean DeleteMesh(System.Int32 argId);

				public RT_PCB.TPCBMeshViewMode GetState_MeshViewMode(System.Int32 argId);

				public void SetState_MeshViewMode(System.Int32 argId,RT_PCB.TPCBMeshViewMode argViewMode);

				[return: MarshalAsAttribute(UnmanagedType.Interface)]
				public System.Object GetMesh(System.Int32 argId);

				[return: MarshalAsAttribute(UnmanagedType.Interface)]
				public System.Object BuildPatchesTree();

				/// <summary>
				/// The nine ref Int32 parameters are in/out, so C# requires each one to be assigned
				/// before the call. Afterwards the caller reads the mesh id, three patch indices
				/// and the X, Y, Z intersection from them. The I1 return is a single-byte boolean.
				/// </summary>
				[return: MarshalAsAttribute(UnmanagedType.I1)]
				public System.Boolean GetMeshPatchFromPoint(System.Int32 argX,System.Int32 argY,[In][MarshalAsAttribute(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argGraphicalView,ref System.Int32 argMeshID,ref System.Int32 argPatchIndex0,ref System.Int32 argPatchIndex1,ref System.Int32 argPatchIndex2,ref System.Int32 argIntersectionX,ref System.Int32 argIntersectionY,ref System.Int32 argIntersectionZ);

				[return: MarshalAsAttribute(UnmanagedType.I1)]
				public System.Boolean GetMeshPatchFromPointWithLayer(System.Int32 argX,System.Int32 argY,[In][MarshalAsAttribute(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argGraphicalView,ref System.Int32 argMeshID,ref System.Int32 argPatchIndex0,ref System.Int32 argPatchIndex1,ref System.Int32 argPatchIndex2,ref System.Int32 argIntersectionX,ref System.Int32 argIntersectionY,ref System.Int32 argIntersectionZ,RT_PCB.TV7_LayerWrapper argLayer);

				/// <summary>
				/// Takes the same ref outputs as the two methods above, plus argUseLayer and
				/// argLayer, so its signature differs from them only by these two inputs.
				/// </summary>
				[return: MarshalAsAttribute(UnmanagedType.I1)]
				public System.Boolean GetMeshPatchFromPointImpl(System.Int32 argX,System.Int32 argY,[In][MarshalAsAttribute(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argGraphicalView,ref System.Int32 argMeshID,ref System.Int32 argPatchIndex0,ref System.Int32 argPatchIndex1,ref System.Int32 argPatchIndex2,ref System.Int32 argIntersectionX,ref System.Int32 argIntersectionY,ref System.Int32 argIntersectionZ,[MarshalAsAttribute(UnmanagedType.I1)] System.Boolean argUseLayer,RT_PCB.TV7_LayerWrapper argLayer);
		}
}
