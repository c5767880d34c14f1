/*
 * Declares a COM-visible, IUnknown-based interface that stores values calculated for one pad. It
 * holds references to other pads, such as neighbours in the row and column and the pads closest to
 * the row and column centres. It also holds Int32 measurements, including widths, clearance, via
 * radius, pad bounds and component centres, along with one-byte boolean flags and two raw native
 * pointers. InitAfterCreation receives an IPadImplementation, and the Pad property can still be
 * read and set afterwards. Each value is exposed as a GetProperty_/SetProperty_ pair, and three
 * parameterless methods return Int32 distances.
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


namespace Padobj_intf
{
		[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("b32f6487-26be-5a80-bc99-2468b13c23c5")]
		public partial interface ICalculatedPadFieldsImplementation: BaseImplementation_intf.IBaseImplementation
		{
				
				/// <summary>
				/// The getter returns the native side as a raw IntPtr, and SetNativeWrapper accepts
				/// the same kind of value.
				/// </summary>
				public System.IntPtr GetOrCreateNativeWrapper();
				
				public void SetNativeWrapper(System.IntPtr argValue);
				
				[return: MarshalAsAttribute(UnmanagedType.Interface)]
				public System.Object GetOrCreateManagedWrapper();
				
				public void SetManagedWrapper([In][MarshalAsAttribute(UnmanagedType.Interface)] System.Object argValue);
				
				/// <summary>
				/// The flag is marshaled as one byte (I1), not as a four-byte BOOL.
				/// </summary>
				public void DoDispose([MarshalAsAttribute(UnmanagedType.I1)] System.Boolean argDestroyNativeWrapper);
				
				/// <summary>
				/// The pad arrives as a COM interface pointer of the same type that GetProperty_Pad
				/// returns, so a caller can supply it here or later through SetProperty_Pad.
				/// </summary>
				public void InitAfterCreation([In][MarshalAsAttribute(UnmanagedType.Interface)] IPadImplementation argPad);

				[return: MarshalAsAttribute(UnmanagedType.Interface)]
				public IPadImplementation GetProperty_Pad();

				public void SetProperty_Pad([In][MarshalAsAttribute(UnmanagedType.Interface)] IPadImplementation argValue);

				/// <summary>
				/// Neighbour and closest-to-centre pads cross as interface pointers, so they are
				/// passed as references to pad objects and not as copies of pad data.
				/// </summary>
				[return: MarshalAsAttribute(UnmanagedType.Interface)]
				public IPadImplementation GetProperty_NearestNeighbourInRow();

				public void SetProperty_NearestNeighbourInRow([In][MarshalAsAttribute(UnmanagedType.Interface)] IPadImplementation argValue);

				[return: MarshalAsAttribute(UnmanagedType.Interface)]
				public IPadImplementation GetProperty_NearestNeighbourInColumn();

				public void SetProperty_NearestNeighbourInColumn([In][MarshalAsAttribute(UnmanagedType.Interface)] IPadImplementation argValue);

				[return: MarshalAsAttribute(UnmanagedType.Interface)]
				public IPadImplementation GetProperty_PadClosestToCenterOfRow();

				public void SetProperty_PadClosestToCenterOfRow([In][MarshalAsAttribute(UnmanagedType.Interface)] IPadImplementation argValue);

				[return: MarshalAsAttribute(UnmanagedType.Interface)]
				public IPadImplementation GetProperty_PadClosestToCenterOfColumn();

				public void SetProperty_PadClosestToCenterOfColumn([In][MarshalAsAttribute(UnmanagedType.Interface)] IPadImplementation argValue);

				/// <summary>
				/// The Int32 setters mark argValue as [In] and carry no marshaling attribute, so
				/// each value travels as a plain 32-bit integer. No unit or range is declared at
				/// this level.
				/// </summary>
				public System.Int32 GetProperty_CenterOfRow();

				public void SetProperty_CenterOfRow([In]System.Int32 argValue);

				public System.Int32 GetProperty_CenterOfColumn();

				public void SetProperty_CenterOfColumn([In]System.Int32 argValue);

				public System.Int32 GetProperty_FirstWidth();

				public void SetProperty_FirstWidth([In]System.Int32 argValue);

				public System.Int32 GetProperty_RoutingWidth();

				public void SetProperty_RoutingWidth([In]System.Int32 argValue);

				public System.Int32 GetProperty_Clearance();

				public void SetProperty_Clearance([In]System.Int32 argValue);

				public System.Int32 GetProperty_ViaRadius();

				public void SetProperty_ViaRadius([In]System.Int32 argValue);

				/// <summary>
				/// PadLx, PadLy, PadHx and PadHy are four separate Int32 properties, each with its
				/// own setter. The interface enforces no relation between them.
				/// </summary>
				public System.Int32 GetProperty_PadLx();

				public void SetProperty_PadLx([In]System.Int32 argValue);

				public System.Int32 GetProperty_PadLy();

				public void SetProperty_PadLy([In]System.Int32 argValue);

				public System.Int32 GetProperty_PadHx();

				public void SetProperty_PadHx([In]System.Int32 argValue);

				public System.Int32 GetProperty_PadHy();

				public void SetProperty_PadHy([In]System.Int32 argValue);

				/// <summary>
				/// There are two separate centre pairs, ComponentCenterOfPadsX/Y and
				/// ComponentCenterX/Y, and every coordinate has its own getter and setter.
				/// </summary>
				public System.Int32 GetProperty_ComponentCenterOfPadsX();

				public void SetProperty_ComponentCenterOfPadsX([In]System.Int32 argValue);

				public System.Int32 GetProperty_ComponentCenterOfPadsY();

				public void SetProperty_ComponentCenterOfPadsY([In]System.Int32 argValue);

				public System.Int32 GetProperty_ComponentCenterX();

				public void SetProperty_ComponentCenterX([In]System.Int32 argValue);

				public System.Int32 GetProperty_ComponentCenterY();

				public void SetProperty_ComponentCenterY([In]System.Int32 argValue);

				public System.Int32 GetProperty_DistanceToCenterPin();

				public void SetProperty_DistanceToCenterPin([In]System.Int32 argValue);

				/// <summary>
				/// Boolean flags are marshaled as one byte (I1) in both directions, on the getter's
				/// return value and on the setter's argument.
				/// </summary>
				[return: MarshalAsAttribute(UnmanagedType.I1)]
				public System.Boolean GetProperty_PadHasBeenFannedOut();

				public void SetProperty_PadHasBeenFannedOut([In][MarshalAsAttribute(UnmanagedType.I1)] System.Boolean argValue);

				[return: MarshalAsAttribute(UnmanagedType.I1)]
				public System.Boolean GetProperty_PadShouldConnectToPlane();

				public void SetProperty_PadShouldConnectToPlane([In][MarshalAsAttribute(UnmanagedType.I1)] System.Boolean argValue);

				[return: MarshalAsAttribute(UnmanagedType.I1)]
				public System.Boolean GetProperty_PadHasBeenEscaped();

				public void SetProperty_PadHasBeenEscaped([In][MarshalAsAttribute(UnmanagedType.I1)] System.Boolean argValue);

				/// <summary>
				/// DogBoneVia and DogBoneTrack travel as raw IntPtr values rather than interface
				/// pointers. COM therefore does no reference counting on them, and whatever they
				/// point to has to stay valid by other means.
				/// </summary>
				public System.IntPtr GetProperty_DogBoneVia();

				public void SetProperty_DogBoneVia([In] System.IntPtr argValue);

				public System.IntPtr GetProperty_DogBoneTrack();

				public void SetProperty_DogBoneTrack([In] System.IntPtr argValue);

				/// <summary>
				/// InDiffPair uses the same one-byte boolean marshaling as the other flags.
				/// </summary>
				[return: MarshalAsAttribute(UnmanagedType.I1)]
				public System.Boolean GetProperty_InDiffPair();

				public void SetProperty_InDiffPair([In][MarshalAsAttribute(UnmanagedType.I1)] System.Boolean argValue);

				/// <summary>
				/// SetState_Default has no parameters, so whatever default values it applies are
				/// not supplied by the caller.
				/// </summary>
				public void SetState_Default();

				/// <summary>
				/// The three distance queries take no arguments and return Int32, so the caller
				/// supplies nothing per call and the inputs must come from the object's state.
				/// </summary>
				public System.Int32 DistanceToNearestNeighbour();

				public System.Int32 DistanceToNearestNeighbourInRow();

				public System.Int32 DistanceToNearestNeighbourInColumn();
		}
}
