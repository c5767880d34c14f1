/*
 * Declares two COM-visible interfaces for a grid object. One is a Cartesian placement grid; the
 * other is a default board grid proxy that extends it. Both use IUnknown-based binding, so callers
 * reach each method by its position in the interface's virtual table, and the order in which
 * members are declared is part of the contract. The derived interface repeats all of the base's
 * members in the same order and adds two of its own at the end, because COM interop does not place
 * inherited .NET interface members into a derived interface's table. Strings cross as BSTRs, the
 * booleans marked I1 as single bytes, and the object parameters as interface pointers.
 */
using System;
using System.Runtime.InteropServices;

namespace GridsNGuides_intf
{
	using AbstractContainer_intf;
	using BaseImplementation_intf;
	using ContainedObject_intf;
	using Datalib0_intf;
	using RT_ParameterList;
	using RT_PCB;
	
	
	
	
		/// <summary>
		/// With InterfaceIsIUnknown there is no IDispatch late binding, so callers bind by slot
		/// order. The Guid is the identifier that QueryInterface matches. Changing the Guid, or
		/// reordering, inserting or removing a member, breaks any caller compiled against the
		/// current layout.
		/// </summary>
		[ComVisible(true)]
		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		[Guid("af958012-4903-5dc5-bd65-5031d7d3ab48")]
		public interface ICartesianGridImplementation : IPlacementGridImplementation
		{
			
			/// <summary>
			/// IntPtr crosses the boundary as a raw pointer value with no marshalling and no COM
			/// reference counting, so the interop layer does nothing to manage the lifetime of what
			/// it points to.
			/// </summary>
			IntPtr GetOrCreateNativeWrapper();
			
			
			/// <summary>
			/// The native-wrapper getter and setter sit in two separate slots, and their relative
			/// order must be kept.
			/// </summary>
			void SetNativeWrapper(IntPtr argValue);
			
			
			/// <summary>
			/// Returned as an interface pointer typed as object, so managed callers get a
			/// runtime-callable wrapper and must cast it to whatever interface they need.
			/// </summary>
			[return: MarshalAs(UnmanagedType.Interface)]
			object GetOrCreateManagedWrapper();
			
			
			/// <summary>
			/// The argument is marshalled as an interface pointer; a managed object passed here is
			/// exposed to the callee through a COM-callable wrapper.
			/// </summary>
			void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
			
			
			/// <summary>
			/// The flag is marshalled as a one-byte boolean rather than the four-byte Win32 BOOL
			/// default, so both sides must agree on that width.
			/// </summary>
			void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
			
			
			[return: MarshalAs(UnmanagedType.Interface)]
			IContainedObjectImplementation GetProperty_LastState();
			
			
			/// <summary>
			/// The quadtree node is handed across as an untyped pointer; the interop layer does not
			/// check what it refers to.
			/// </summary>
			IntPtr GetProperty_vQuadTreeNode();
			
			
			void SetProperty_vQuadTreeNode([In] IntPtr argValue);
			
			
			/// <summary>
			/// The copy mode enum is passed by value as its underlying integer, and the result
			/// comes back as an interface pointer to the new object.
			/// </summary>
			[return: MarshalAs(UnmanagedType.Interface)]
			IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
			
			
			/// <summary>
			/// The target object travels as an interface pointer; the copy is written into the
			/// object it refers to, not returned.
			/// </summary>
			void CopyTo([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
			
			
			/// <summary>
			/// These state calls take no data across the boundary except the copy mode in
			/// PushState; what they store is reached afterwards through GetProperty_LastState.
			/// </summary>
			void PushSelfOnly();
			
			
			void PushState(RT_PCB.TCopyMode argCopyMode);
			
			
			void PopState();
			
			
			void ClearLastState();
			
			
			/// <summary>
			/// The four coordinates are ref, so values flow both ways and C# requires the caller to
			/// assign each one before the call.
			/// </summary>
			void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
			
			
			RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
			
			
			void InitAfterCreation();
			
			
			uint GetProperty_Color();
			
			
			void SetProperty_Color([In] uint argValue);

			
		
		
			/// <summary>
			/// Score and ScoreMult are doubles and cross unchanged, since double is blittable.
			/// </summary>
			double GetProperty_Score();
			
			
			void SetProperty_Score([In] double argValue);
			
			
			double GetProperty_ScoreMult();
			
			
			void SetProperty_ScoreMult([In] double argValue);
			
			
			/// <summary>
			/// The I1 return attribute makes the callee return a single byte that the marshaller
			/// turns into a bool.
			/// </summary>
			[return: MarshalAs(UnmanagedType.I1)]
			bool GetProperty_IsMCADSource();
			
			
			/// <summary>
			/// Both coordinates are plain ints; the distance comes back as a double.
			/// </summary>
			double DistanceToPoint([In] int argX, [In] int argY);
			
			
			/// <summary>
			/// The snapped point is returned as a TCoordPointWrapper value, while Snap further down
			/// returns the coordinates through out parameters.
			/// </summary>
			RT_PCB.TCoordPointWrapper SnapPoint([In] int argX, [In] int argY);
			
			
			[return: MarshalAs(UnmanagedType.I1)]
			bool EquivalentOneOfBasePoint([In] int argX, [In] int argY);
			
			
			void MoveByXY([In] int argdX, [In] int argdY);
			
			
			/// <summary>
			/// The prefix is passed as a BSTR alongside the parameter list interface.
			/// </summary>
			void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In, MarshalAs(UnmanagedType.BStr)] string argPrefix);
			
			
			/// <summary>
			/// The one-byte result is the callee's success flag for the import.
			/// </summary>
			[return: MarshalAs(UnmanagedType.I1)]
			bool Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In, MarshalAs(UnmanagedType.BStr)] string argPrefix);

			
		
		
			/// <summary>
			/// The manager is handed over as an IBaseImplementation interface pointer.
			/// </summary>
			void SetGridManager([In, MarshalAs(UnmanagedType.Interface)] BaseImplementation_intf.IBaseImplementation argGrdiManager);
			
			
			[return: MarshalAs(UnmanagedType.Interface)]
			Datalib0_intf.IPrimitiveImplementation OwnerBoard();
			
			
			/// <summary>
			/// Each interface level has its own initialiser name, so it occupies its own slot
			/// instead of being overloaded.
			/// </summary>
			void InitAfterCreation_IPlacementGridImplementation();
			
			
			RT_PCB.TUnit GetProperty_DisplayUnit();
			
			
			void SetProperty_DisplayUnit([In] RT_PCB.TUnit argValue);
			
			
			void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] string argValue);
			
			
			[return: MarshalAs(UnmanagedType.BStr)]
			string GetProperty_Name();
			
			
			/// <summary>
			/// Priority and both colours are unsigned 32-bit values.
			/// </summary>
			uint GetProperty_Priority();
			
			
			void SetProperty_Priority([In] uint argValue);
			
			
			uint GetProperty_ColorLarge();
			
			
			void SetProperty_ColorLarge([In] uint argValue);
			
			
			[return: MarshalAs(UnmanagedType.I1)]
			bool GetProperty_Enabled();
			
			
			void SetProperty_Enabled([MarshalAs(UnmanagedType.I1)] bool argValue);
			
			
			[return: MarshalAs(UnmanagedType.I1)]
			bool GetProperty_ComponentGrid();
			
			
			void SetProperty_ComponentGrid([MarshalAs(UnmanagedType.I1)] bool argValue);
			
			
			[return: MarshalAs(UnmanagedType.I1)]
			bool GetProperty_IsDefault();
			
			
			/// <summary>
			/// The Origin setter is declared much further down, after SetClipWindow; getter and
			/// setter occupy separate, fixed slots.
			/// </summary>
			RT_PCB.TCoordPointWrapper GetProperty_Origin();
			
			
			/// <summary>
			/// For both draw multipliers the setter comes before the getter, which is the reverse
			/// of most other pairs here, and that order is fixed.
			/// </summary>
			void SetProperty_DrawMultiplier([In] int argValue);
			
			
			int GetProperty_DrawMultiplier();
			
			
			void SetProperty_DrawMultiplierLarge([In] int argValue);
			
			
			int GetProperty_DrawMultiplierLarge();
			
			
			/// <summary>
			/// The draw mode enums are passed by value as their underlying integer type.
			/// </summary>
			void SetProperty_DrawMode([In] RT_PCB.TDrawGridMode argValue);
			
			
			RT_PCB.TDrawGridMode GetProperty_DrawMode();
			
			
			void SetProperty_DrawModeLarge([In] RT_PCB.TDrawGridMode argValue);
			
			
			RT_PCB.TDrawGridMode GetProperty_DrawModeLarge();
			
			
			void SetProperty_ShowOrigin([In, MarshalAs(UnmanagedType.I1)] bool argValue);
			
			
			[return: MarshalAs(UnmanagedType.I1)]
			bool GetProperty_ShowOrigin();
			
			
			RT_PCB.TCoordRectWrapper GetProperty_ClipWindow();
			
			
			/// <summary>
			/// This is the only setter for the clip window; it uses a different naming pattern from
			/// the other setters but pairs with GetProperty_ClipWindow.
			/// </summary>
			void SetClipWindow([In] RT_PCB.TCoordRectWrapper argClipRect);
			
			
			void SetProperty_Origin([In] RT_PCB.TCoordPointWrapper argValue);
			
			
			uint GetSecondaryColor();
			
			
			[return: MarshalAs(UnmanagedType.I1)]
			bool ShouldBePainted();
			
			
			/// <summary>
			/// The out parameters are written by the callee, so the caller need not initialise
			/// them. The inside-grid flag is passed as a single byte.
			/// </summary>
			void Snap(out int argSnappedX, out int argSnappedY, [In] int argX, [In] int argY, [In, MarshalAs(UnmanagedType.I1)] bool argCheckInsideGrid);
			
			
			[return: MarshalAs(UnmanagedType.I1)]
			bool InsideGrid([In] int argX, [In] int argY);
			
			
			RT_PCB.TCoordRectWrapper Bounds();
			
			
			[return: MarshalAs(UnmanagedType.BStr)]
			string MinorDetailsAsString();
			
			
			[return: MarshalAs(UnmanagedType.BStr)]
			string GetStepDetailsAsString();
			
			
			/// <summary>
			/// Returns a one-byte flag and delivers the resulting coordinates through out
			/// parameters. The two booleans choose, per axis, whether X and Y take part.
			/// </summary>
			[return: MarshalAs(UnmanagedType.I1)]
			bool GridDec(out int argSnappedX, out int argSnappedY, [In] int argX, [In] int argY, [MarshalAs(UnmanagedType.I1)] bool argDecrX, [MarshalAs(UnmanagedType.I1)] bool argDecrY);
			
			
			/// <summary>
			/// Takes the same parameters as GridDec, in the same order, with flags that select the
			/// axes to increment.
			/// </summary>
			[return: MarshalAs(UnmanagedType.I1)]
			bool GridInc(out int argSnappedX, out int argSnappedY, [In] int argX, [In] int argY, [MarshalAs(UnmanagedType.I1)] bool argIncrX, [MarshalAs(UnmanagedType.I1)] bool argIncrY);
			
			
			void TrimBounds();

			
		
		
			/// <summary>
			/// The container is passed [In] as an interface pointer, so the callee cannot replace
			/// the reference but can add guides to the container it points to.
			/// </summary>
			void AddCellEdgesAroundPointAsGuides([In] int argX, [In] int argY, [In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argout_GuideList);
			
			
			RT_PCB.TCoordRectWrapper GetGridCellBoundingRectangle([In] int argX, [In] int argY);
			
			
			/// <summary>
			/// Takes ten arguments: an origin, X and Y steps as doubles, X and Y quadrant sizes as
			/// ints, a rotation as a double, and four one-byte flags, one for each of quadrants 1
			/// to 4.
			/// </summary>
			void InitAfterCreation_ICartesianGridImplementation(RT_PCB.TCoordPointWrapper argOrigin, double argStepX, double argStepY, int argQuadrantSizeX, int argQuadrantSizeY, double argRotation, [MarshalAs(UnmanagedType.I1)] bool argValidQuadrant1, [MarshalAs(UnmanagedType.I1)] bool argValidQuadrant2, [MarshalAs(UnmanagedType.I1)] bool argValidQuadrant3, [MarshalAs(UnmanagedType.I1)] bool argValidQuadrant4);
			
			
			/// <summary>
			/// The index is an unsigned int; the parameter name marks it as 1-based, matching the
			/// numbering of the four quadrant flags.
			/// </summary>
			[return: MarshalAs(UnmanagedType.I1)]
			bool GetProperty_ValidQuadrant([In] uint argQuadrantIdx_1Based);
			
			
			void SetProperty_ValidQuadrant([In] uint argQuadrantIdx_1Based, [In, MarshalAs(UnmanagedType.I1)] bool argValue);
			
			
			/// <summary>
			/// Grid steps and rotation are doubles, while quadrant sizes are ints.
			/// </summary>
			double GetProperty_GridStepX();
			
			
			void SetProperty_GridStepX([In] double argValue);
			
			
			double GetProperty_GridStepY();
			
			
			void SetProperty_GridStepY([In] double argValue);
			
			
			int GetProperty_QuadrantSizeX();
			
			
			void SetProperty_QuadrantSizeX([In] int argValue);
			
			
			int GetProperty_QuadrantSizeY();
			
			
			void SetProperty_QuadrantSizeY([In] int argValue);
			
			
			double GetProperty_Rotation();
			
			
			void SetProperty_Rotation([In] double argValue);
			
			
			/// <summary>
			/// Unlike the ValidQuadrant accessors, this index is a signed int.
			/// </summary>
			RT_PCB.TCoordRectWrapper GetProperty_QuadRect([In] int argIndex);
			
			
			/// <summary>
			/// Takes two rectangles and a step multiplier by value and returns a rectangle.
			/// </summary>
			RT_PCB.TCoordRectWrapper GetDrawableQuadRectangle([In] RT_PCB.TCoordRectWrapper argQuadRect, [In] RT_PCB.TCoordRectWrapper argnAxisAlignedClipRect, int argGridStepMulitplier);
			
			
			/// <summary>
			/// Its parameter list is the same as InitAfterCreation_ICartesianGridImplementation,
			/// argument for argument.
			/// </summary>
			void SetGrid(RT_PCB.TCoordPointWrapper argOrigin, double argStepX, double argStepY, int argQuadrantSizeX, int argQuadrantSizeY, double argRotation, [MarshalAs(UnmanagedType.I1)] bool argValidQuadrant1, [MarshalAs(UnmanagedType.I1)] bool argValidQuadrant2, [MarshalAs(UnmanagedType.I1)] bool argValidQuadrant3, [MarshalAs(UnmanagedType.I1)] bool argValidQuadrant4);
		}
		
		
		
			/// <summary>
			/// This interface has its own Guid. Its slot layout is every
			/// ICartesianGridImplementation member in the same order, followed by two additions.
			/// </summary>
			[ComVisible(true)]
			[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
			[Guid("59b45b82-45b9-58f4-9b43-580c894f9b4f")]
			public interface IDefaultBoardGridProxyImplementation : ICartesianGridImplementation
			{
				
				/// <summary>
				/// The members from here through SetGrid restate the base interface slot for slot,
				/// so any change to the base must be mirrored here in the same position.
				/// </summary>
				IntPtr GetOrCreateNativeWrapper();
				
				
				void SetNativeWrapper(IntPtr argValue);
				
				
				[return: MarshalAs(UnmanagedType.Interface)]
				object GetOrCreateManagedWrapper();
				
				
				void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
				
				
				void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
				
				
				[return: MarshalAs(UnmanagedType.Interface)]
				IContainedObjectImplementation GetProperty_LastState();
				
				
				IntPtr GetProperty_vQuadTreeNode();
				
				
				void SetProperty_vQuadTreeNode([In] IntPtr argValue);
				
				
				[return: MarshalAs(UnmanagedType.Interface)]
				IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
				
				
				void CopyTo([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
				
				
				void PushSelfOnly();
				
				
				void PushState(RT_PCB.TCopyMode argCopyMode);
				
				
				void PopState();
				
				
				void ClearLastState();
				
				
				void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
				
				
				RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
				
				
				void InitAfterCreation();
				
				
				uint GetProperty_Color();
				
				
				void SetProperty_Color([In] uint argValue);
				
				
				/// <summary>
				/// Score follows the colour setter here exactly as in the base interface.
				/// </summary>
				double GetProperty_Score();
				
				
				void SetProperty_Score([In] double argValue);
				
				
				double GetProperty_ScoreMult();
				
				
				void SetProperty_ScoreMult([In] double argValue);
				
				
				[return: MarshalAs(UnmanagedType.I1)]
				bool GetProperty_IsMCADSource();
				
				
				double DistanceToPoint([In] int argX, [In] int argY);
				
				
				RT_PCB.TCoordPointWrapper SnapPoint([In] int argX, [In] int argY);
				
				
				[return: MarshalAs(UnmanagedType.I1)]
				bool EquivalentOneOfBasePoint([In] int argX, [In] int argY);
				
				
				void MoveByXY([In] int argdX, [In] int argdY);
				
				
				void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In, MarshalAs(UnmanagedType.BStr)] string argPrefix);
				
				
				[return: MarshalAs(UnmanagedType.I1)]
				bool Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In, MarshalAs(UnmanagedType.BStr)] string argPrefix);
				
				
				/// <summary>
				/// The grid-manager setter occupies the same relative slot as in the base
				/// interface.
				/// </summary>
				void SetGridManager([In, MarshalAs(UnmanagedType.Interface)] BaseImplementation_intf.IBaseImplementation argGrdiManager);
				
				
				[return: MarshalAs(UnmanagedType.Interface)]
				Datalib0_intf.IPrimitiveImplementation OwnerBoard();
				
				
				void InitAfterCreation_IPlacementGridImplementation();
				
				
				RT_PCB.TUnit GetProperty_DisplayUnit();
				
				
				void SetProperty_DisplayUnit([In] RT_PCB.TUnit argValue);
				
				
				void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] string argValue);
				
				
				[return: MarshalAs(UnmanagedType.BStr)]
				string GetProperty_Name();
				
				
				uint GetProperty_Priority();
				
				
				void SetProperty_Priority([In] uint argValue);
				
				
				uint GetProperty_ColorLarge();
				
				
				void SetProperty_ColorLarge([In] uint argValue);
				
				
				[return: MarshalAs(UnmanagedType.I1)]
				bool GetProperty_Enabled();
				
				
				void SetProperty_Enabled([MarshalAs(UnmanagedType.I1)] bool argValue);
				
				
				[return: MarshalAs(UnmanagedType.I1)]
				bool GetProperty_ComponentGrid();
				
				
				void SetProperty_ComponentGrid([MarshalAs(UnmanagedType.I1)] bool argValue);
				
				
				[return: MarshalAs(UnmanagedType.I1)]
				bool GetProperty_IsDefault();
				
				
				RT_PCB.TCoordPointWrapper GetProperty_Origin();
				
				
				void SetProperty_DrawMultiplier([In] int argValue);
				
				
				int GetProperty_DrawMultiplier();
				
				
				void SetProperty_DrawMultiplierLarge([In] int argValue);
				
				
				int GetProperty_DrawMultiplierLarge();
				
				
				void SetProperty_DrawMode([In] RT_PCB.TDrawGridMode argValue);
				
				
				RT_PCB.TDrawGridMode GetProperty_DrawMode();
				
				
				void SetProperty_DrawModeLarge([In] RT_PCB.TDrawGridMode argValue);
				
				
				RT_PCB.TDrawGridMode GetProperty_DrawModeLarge();
				
				
				void SetProperty_ShowOrigin([In, MarshalAs(UnmanagedType.I1)] bool argValue);
				
				
				[return: MarshalAs(UnmanagedType.I1)]
				bool GetProperty_ShowOrigin();
				
				
				RT_PCB.TCoordRectWrapper GetProperty_ClipWindow();
				
				
				void SetClipWindow([In] RT_PCB.TCoordRectWrapper argClipRect);
				
				
				void SetProperty_Origin([In] RT_PCB.TCoordPointWrapper argValue);
				
				
				uint GetSecondaryColor();
				
				
				[return: MarshalAs(UnmanagedType.I1)]
				bool ShouldBePainted();
				
				
				void Snap(out int argSnappedX, out int argSnappedY, [In] int argX, [In] int argY, [In, MarshalAs(UnmanagedType.I1)] bool argCheckInsideGrid);
				
				
				[return: MarshalAs(UnmanagedType.I1)]
				bool InsideGrid([In] int argX, [In] int argY);
				
				
				RT_PCB.TCoordRectWrapper Bounds();
				
				
				[return: MarshalAs(UnmanagedType.BStr)]
				string MinorDetailsAsString();
				
				
				[return: MarshalAs(UnmanagedType.BStr)]
				string GetStepDetailsAsString();
				
				
				[return: MarshalAs(UnmanagedType.I1)]
				bool GridDec(out int argSnappedX, out int argSnappedY, [In] int argX, [In] int argY, [MarshalAs(UnmanagedType.I1)] bool argDecrX, [MarshalAs(UnmanagedType.I1)] bool argDecrY);
				
				
				[return: MarshalAs(UnmanagedType.I1)]
				bool GridInc(out int argSnappedX, out int argSnappedY, [In] int argX, [In] int argY, [MarshalAs(UnmanagedType.I1)] bool argIncrX, [MarshalAs(UnmanagedType.I1)] bool argIncrY);
				
				
				void TrimBounds();
				
				
				void AddCellEdgesAroundPointAsGuides([In] int argX, [In] int argY, [In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argout_GuideList);
				
				
				RT_PCB.TCoordRectWrapper GetGridCellBoundingRectangle([In] int argX, [In] int argY);
				
				
				/// <summary>
				/// The Cartesian initialiser keeps its base position, ahead of the quadrant
				/// accessors.
				/// </summary>
				void InitAfterCreation_ICartesianGridImplementation(RT_PCB.TCoordPointWrapper argOrigin, double argStepX, double argStepY, int argQuadrantSizeX, int argQuadrantSizeY, double argRotation, [MarshalAs(UnmanagedType.I1)] bool argValidQuadrant1, [MarshalAs(UnmanagedType.I1)] bool argValidQuadrant2, [MarshalAs(UnmanagedType.I1)] bool argValidQuadrant3, [MarshalAs(UnmanagedType.I1)] bool argValidQuadrant4);
				
				
				[return: MarshalAs(UnmanagedType.I1)]
				bool GetProperty_ValidQuadrant([In] uint argQuadrantIdx_1Based);
				
				
				void SetProperty_ValidQuadrant([In] uint argQuadrantIdx_1Based, [In, MarshalAs(UnmanagedType.I1)] bool argValue);
				
				
				double GetProperty_GridStepX();
				
				
				void SetProperty_GridStepX([In] double argValue);
				
				
				double GetProperty_GridStepY();
				
				
				void SetProperty_GridStepY([In] double argValue);
				
				
				int GetProperty_QuadrantSizeX();
				
				
				void SetProperty_QuadrantSizeX([In] int argValue);
				
				
				int GetProperty_QuadrantSizeY();
				
				
				void SetProperty_QuadrantSizeY([In] int argValue);
				
				
				double GetProperty_Rotation();
				
				
				void SetProperty_Rotation([In] double argValue);
				
				
				RT_PCB.TCoordRectWrapper GetProperty_QuadRect([In] int argIndex);
				
				
				RT_PCB.TCoordRectWrapper GetDrawableQuadRectangle([In] RT_PCB.TCoordRectWrapper argQuadRect, [In] RT_PCB.TCoordRectWrapper argnAxisAlignedClipRect, int argGridStepMulitplier);
				
				
				/// <summary>
				/// SetGrid is the last inherited slot; the proxy-specific methods follow it.
				/// </summary>
				void SetGrid(RT_PCB.TCoordPointWrapper argOrigin, double argStepX, double argStepY, int argQuadrantSizeX, int argQuadrantSizeY, double argRotation, [MarshalAs(UnmanagedType.I1)] bool argValidQuadrant1, [MarshalAs(UnmanagedType.I1)] bool argValidQuadrant2, [MarshalAs(UnmanagedType.I1)] bool argValidQuadrant3, [MarshalAs(UnmanagedType.I1)] bool argValidQuadrant4);
				
				
				/// <summary>
				/// Added after every inherited slot, so the inherited members keep their positions.
				/// It takes the board primitive as an interface pointer.
				/// </summary>
				void InitAfterCreation_IDefaultBoardGridProxyImplementation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoardPrim);
				
				
				/// <summary>
				/// Takes the same parameter list and BSTR prefix as Import_FromParameters and
				/// returns a one-byte flag.
				/// </summary>
				[return: MarshalAs(UnmanagedType.I1)]
				bool RecognizeParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In, MarshalAs(UnmanagedType.BStr)] string argPrefix);
			}
}
