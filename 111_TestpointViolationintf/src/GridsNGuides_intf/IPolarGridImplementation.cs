using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;
using Melnotro.Edp.Interfaces;
using Melnotro.Edp.Classes;

namespace GridsNGuides_intf
{
    /// Interface for class IPolarGridImplementation.
    [ ComVisibleAttribute( true ),
    InterfaceTypeAttribute( ComInterfaceType.InterfaceIsIUnknown ),
    GuidAttribute( "b22373c4-887b-5edf-83e0-1fa3f7478355" )
    ]
    public interface IPolarGridImplementation : GridsNGuides_intf.IPlacementGridImplementation
   {

		#region Base Interface Members

		/// <summary>
		/// This interface derives from the placement-grid interface, not the guide one, so its
		/// restated base list differs. The order of these slots still has to match the native grid
		/// table exactly.
		/// </summary>
		new nint GetOrCreateNativeWrapper();
		/// <summary>
		/// Pointer-sized native handle.
		/// </summary>
		new void SetNativeWrapper(nint argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		new object GetOrCreateManagedWrapper();
		new void SetManagedWrapper([In] [MarshalAs(UnmanagedType.Interface)] object argValue);
		/// <summary>
		/// One-byte (I1) boolean argument.
		/// </summary>
		new void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
		[return: MarshalAs(UnmanagedType.Interface)]
		new ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
		/// <summary>
		/// Opaque pointer-sized quad-tree node.
		/// </summary>
		new nint GetProperty_vQuadTreeNode();
		new void SetProperty_vQuadTreeNode([In] nint argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		new ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
		new void CopyTo([In] [MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
		new void PushSelfOnly();
		new void PushState(RT_PCB.TCopyMode argCopyMode);
		new void PopState();
		new void ClearLastState();
		/// <summary>
		/// Four ref coordinates are written back as low X, low Y, high X, high Y.
		/// </summary>
		new void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		new RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
		new void InitAfterCreation();
		new uint GetProperty_Color();
		new void SetProperty_Color([In] uint argValue);
		new double GetProperty_Score();
		new void SetProperty_Score([In] double argValue);
		new double GetProperty_ScoreMult();
		new void SetProperty_ScoreMult([In] double argValue);
		/// <summary>
		/// This slot uses a one-byte boolean return, like every bool in this table.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_IsMCADSource();
		new double DistanceToPoint([In] int argX, [In] int argY);
		new RT_PCB.TCoordPointWrapper SnapPoint([In] int argX, [In] int argY);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool EquivalentOneOfBasePoint([In] int argX, [In] int argY);
		new void MoveByXY([In] int argdX, [In] int argdY);
		new void Export_ToParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In] [MarshalAs(UnmanagedType.BStr)] string argPrefix);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool Import_FromParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In] [MarshalAs(UnmanagedType.BStr)] string argPrefix);
		new void SetGridManager([In] [MarshalAs(UnmanagedType.Interface)] BaseImplementation_intf.IBaseImplementation argGrdiManager);
		[return: MarshalAs(UnmanagedType.Interface)]
		new Datalib0_intf.IPrimitiveImplementation OwnerBoard();
		/// <summary>
		/// This is the first grid-level slot. From here on, the table differs from the guide
		/// interfaces, so the two lists must not be merged.
		/// </summary>
		new void InitAfterCreation_IPlacementGridImplementation();
		new RT_PCB.TUnit GetProperty_DisplayUnit();
		new void SetProperty_DisplayUnit([In] RT_PCB.TUnit argValue);
		/// <summary>
		/// Name is passed in and returned as a BSTR. The setter is declared before the getter here,
		/// and that order is part of the layout.
		/// </summary>
		new void SetProperty_Name([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
		[return: MarshalAs(UnmanagedType.BStr)]
		new string GetProperty_Name();
		new uint GetProperty_Priority();
		new void SetProperty_Priority([In] uint argValue);
		new uint GetProperty_ColorLarge();
		new void SetProperty_ColorLarge([In] uint argValue);
		/// <summary>
		/// Here Enabled's getter and setter are adjacent, unlike in the guide interfaces. Each
		/// table keeps its own order.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_Enabled();
		/// <summary>
		/// No In attribute here, but an I1 bool by value marshals the same way.
		/// </summary>
		new void SetProperty_Enabled([MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_ComponentGrid();
		new void SetProperty_ComponentGrid([MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_IsDefault();
		/// <summary>
		/// The grid origin getter sits well before its setter, which comes after SetClipWindow.
		/// </summary>
		new RT_PCB.TCoordPointWrapper GetProperty_Origin();
		new void SetProperty_DrawMultiplier([In] int argValue);
		new int GetProperty_DrawMultiplier();
		new void SetProperty_DrawMultiplierLarge([In] int argValue);
		new int GetProperty_DrawMultiplierLarge();
		new void SetProperty_DrawMode([In] RT_PCB.TDrawGridMode argValue);
		new RT_PCB.TDrawGridMode GetProperty_DrawMode();
		new void SetProperty_DrawModeLarge([In] RT_PCB.TDrawGridMode argValue);
		new RT_PCB.TDrawGridMode GetProperty_DrawModeLarge();
		new void SetProperty_ShowOrigin([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_ShowOrigin();
		new RT_PCB.TCoordRectWrapper GetProperty_ClipWindow();
		new void SetClipWindow([In] RT_PCB.TCoordRectWrapper argClipRect);
		/// <summary>
		/// Late placement of the origin setter is required by the native table.
		/// </summary>
		new void SetProperty_Origin([In] RT_PCB.TCoordPointWrapper argValue);
		new uint GetSecondaryColor();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool ShouldBePainted();
		/// <summary>
		/// The out parameters come first, ahead of the inputs, matching the native signature. The
		/// last flag is a one-byte boolean.
		/// </summary>
		new void Snap(out int argSnappedX, out int argSnappedY, [In] int argX, [In] int argY, [In] [MarshalAs(UnmanagedType.I1)] bool argCheckInsideGrid);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool InsideGrid([In] int argX, [In] int argY);
		new RT_PCB.TCoordRectWrapper Bounds();
		/// <summary>
		/// This returns a BSTR that the marshaller frees after converting it to a managed string.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		new string MinorDetailsAsString();
		[return: MarshalAs(UnmanagedType.BStr)]
		new string GetStepDetailsAsString();
		/// <summary>
		/// The increment and decrement calls write the snapped point through the out parameters and
		/// return a one-byte success flag.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GridDec(out int argSnappedX, out int argSnappedY, [In] int argX, [In] int argY, [MarshalAs(UnmanagedType.I1)] bool argDecrX, [MarshalAs(UnmanagedType.I1)] bool argDecrY);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GridInc(out int argSnappedX, out int argSnappedY, [In] int argX, [In] int argY, [MarshalAs(UnmanagedType.I1)] bool argIncrX, [MarshalAs(UnmanagedType.I1)] bool argIncrY);
		new void TrimBounds();
		/// <summary>
		/// The guide list is supplied by the caller and filled in, since this method returns
		/// nothing.
		/// </summary>
		new void AddCellEdgesAroundPointAsGuides([In] int argX, [In] int argY, [In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argout_GuideList);
		/// <summary>
		/// This is the last inherited grid slot. The polar-specific members follow directly.
		/// </summary>
		new RT_PCB.TCoordRectWrapper GetGridCellBoundingRectangle([In] int argX, [In] int argY);

		#endregion

		#region IPolarGridImplementation Members

		/// Constructor method for interface class IPolarGridImplementation.
		/// <param name="argOrigin">RT_PCB.TCoordPointWrapper</param>
		/// <param name="argAngularStep">double</param>
		/// <param name="argRadialStep">double</param>
		/// <param name="argMinRadius">double</param>
		/// <param name="argMaxRadius">double</param>
		/// <param name="argStartAngle">double</param>
		/// <param name="argEndAngle">double</param>
		/// <returns> System.Void </returns>	
		void InitAfterCreation_IPolarGridImplementation			(			 RT_PCB.TCoordPointWrapper				argOrigin
																				, 	double	 argAngularStep
																				, 	double	 argRadialStep
																				, 	double	 argMinRadius
																				, 	double	 argMaxRadius
																				, 	double	 argStartAngle
																				, 	double	 argEndAngle
																				);

		/// Sets the Melnotro.PCB.Objects.Grids.IPolarGrid member variable [ MaxRadius ].
		/// <param name="argValue">double</param>
		/// <returns> System.Void </returns>	
		void SetProperty_MaxRadius			([In]	double		argValue
																				);

		/// Gets the Melnotro.PCB.Objects.Grids.IPolarGrid member variable [ MaxRadius ].
		/// <returns> double </returns>	
		double GetProperty_MaxRadius (
																				);

		/// Sets the Melnotro.PCB.Objects.Grids.IPolarGrid member variable [ RadialStep ].
		/// <param name="argValue">double</param>
		/// <returns> System.Void </returns>	
		void SetProperty_RadialStep			([In]	double		argValue
																				);

		/// Gets the Melnotro.PCB.Objects.Grids.IPolarGrid member variable [ RadialStep ].
		/// <returns> double </returns>	
		double GetProperty_RadialStep (
																				);

		/// Sets the Melnotro.PCB.Objects.Grids.IPolarGrid member variable [ EndAngle ].
		/// <param name="argValue">double</param>
		/// <returns> System.Void </returns>	
		void SetProperty_EndAngle			([In]	double		argValue
																				);

		/// Gets the Melnotro.PCB.Objects.Grids.IPolarGrid member variable [ EndAngle ].
		/// <returns> double </returns>	
		double GetProperty_EndAngle (
																				);

		/// Sets the Melnotro.PCB.Objects.Grids.IPolarGrid member variable [ StartAngle ].
		/// <param name="argValue">double</param>
		/// <returns> System.Void </returns>	
		void SetProperty_StartAngle			([In]	double		argValue
																				);

		/// Gets the Melnotro.PCB.Objects.Grids.IPolarGrid member variable [ StartAngle ].
		/// <returns> double </returns>	
		double GetProperty_StartAngle (
																				);

		/// Sets the Melnotro.PCB.Objects.Grids.IPolarGrid member variable [ AngularStep ].
		/// <param name="argValue">double</param>
		/// <returns> System.Void </returns>	
		void SetProperty_AngularStep			([In]	double		argValue
																				);

		/// Gets the Melnotro.PCB.Objects.Grids.IPolarGrid member variable [ AngularStep ].
		/// <returns> double </returns>	
		double GetProperty_AngularStep (
																				);

		/// Gets the Melnotro.PCB.Objects.Grids.IPolarGrid member variable [ MinRadius ].
		/// <returns> double </returns>	
		double GetProperty_MinRadius (
																				);

		/// Sets the Melnotro.PCB.Objects.Grids.IPolarGrid member variable [ MinRadius ].
		/// <param name="argValue">double</param>
		/// <returns> System.Void </returns>	
		void SetProperty_MinRadius			([In]	double		argValue
																				);

		/// Method declaration for interface class IPolarGridImplementation from class PolarGrid.
		/// <remarks>
		/// Converts a coordinate to a grid angle
		/// </remarks>
		double CoordToAngle			([In]	int	 argX
																				,[In] 	int	 argY
																				);

		/// Method declaration for interface class IPolarGridImplementation from class PolarGrid.
		/// <remarks>
		/// Converts a coordinate to a grid radius
		/// </remarks>
		int CoordToRadius			([In]	int	 argX
																				,[In] 	int	 argY
																				);

		/// Method declaration for interface class IPolarGridImplementation from class PolarGrid.
		/// <remarks>
		/// Converts a grid angle and radius into a coordinate
		/// </remarks>
		void AngleRadiusToCoord			([In]	double		argngle	
																				,[In] 	int	 argRadius
																				,out 			int	 argOutX
																				,out 			int	 argOutY
																				);




		#endregion

	}
}
