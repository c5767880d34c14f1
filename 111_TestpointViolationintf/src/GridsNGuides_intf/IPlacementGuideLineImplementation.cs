using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;
using Melnotro.Edp.Interfaces;
using Melnotro.Edp.Classes;

namespace GridsNGuides_intf
{
    /// Interface for class IPlacementGuideLineImplementation.
    /// <remarks>
    /// A PlacementGuideLine is a line with a direction that can be in one of the four
    /// designated line orientations.  A PlacementGuideLine has an origin so that a partial line fits nicely
    /// between cells of the grid it is drawn with.
    /// </remarks>
    [ ComVisibleAttribute( true ),
    InterfaceTypeAttribute( ComInterfaceType.InterfaceIsIUnknown ),
    GuidAttribute( "272c0764-03bf-513f-9ded-41eac9343115" )
    ]
    public interface IPlacementGuideLineImplementation : GridsNGuides_intf.IRealPlacementGuideImplementation
   {

		#region Base Interface Members

		/// <summary>
		/// Because this is an IUnknown-based COM interface, the native method table follows
		/// declaration order. .NET does not put inherited members into a derived COM interface's
		/// table, so every base member is restated here. Moving, adding or removing any line shifts
		/// every later slot and calls the wrong native method.
		/// </summary>
		new nint GetOrCreateNativeWrapper();
		/// <summary>
		/// The handle is a pointer-sized nint, so it holds a full native address in both 32-bit and
		/// 64-bit processes.
		/// </summary>
		new void SetNativeWrapper(nint argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		new object GetOrCreateManagedWrapper();
		new void SetManagedWrapper([In] [MarshalAs(UnmanagedType.Interface)] object argValue);
		/// <summary>
		/// The flag is marshalled as a single byte (I1), not as the default four-byte BOOL, and it
		/// must match the native one-byte boolean.
		/// </summary>
		new void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
		[return: MarshalAs(UnmanagedType.Interface)]
		new ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
		/// <summary>
		/// The quad-tree node travels as a raw pointer-sized handle and is not marshalled as an
		/// object.
		/// </summary>
		new nint GetProperty_vQuadTreeNode();
		new void SetProperty_vQuadTreeNode([In] nint argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		new ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
		new void CopyTo([In] [MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
		/// <summary>
		/// This slot sits between CopyTo and PushState in every guide interface here, so the order
		/// of the state methods must stay identical.
		/// </summary>
		new void PushSelfOnly();
		new void PushState(RT_PCB.TCopyMode argCopyMode);
		new void PopState();
		new void ClearLastState();
		/// <summary>
		/// The four ref arguments are written back in place as low X, low Y, high X and high Y, in
		/// that order.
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
		/// Every bool return in this table carries an I1 return attribute. Dropping it would make
		/// managed code read four bytes where native code writes one.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_IsMCADSource();
		new double DistanceToPoint([In] int argX, [In] int argY);
		new RT_PCB.TCoordPointWrapper SnapPoint([In] int argX, [In] int argY);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool EquivalentOneOfBasePoint([In] int argX, [In] int argY);
		new void MoveByXY([In] int argdX, [In] int argdY);
		/// <summary>
		/// The prefix is passed as a BSTR. Export and import must be given the same prefix to find
		/// the same parameter entries.
		/// </summary>
		new void Export_ToParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In] [MarshalAs(UnmanagedType.BStr)] string argPrefix);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool Import_FromParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In] [MarshalAs(UnmanagedType.BStr)] string argPrefix);
		/// <summary>
		/// The parameter name is spelled this way in the native signature. Only the position and
		/// type matter to COM, so renaming it does not affect the method table.
		/// </summary>
		new void SetGridManager([In] [MarshalAs(UnmanagedType.Interface)] BaseImplementation_intf.IBaseImplementation argGrdiManager);
		[return: MarshalAs(UnmanagedType.Interface)]
		new Datalib0_intf.IPrimitiveImplementation OwnerBoard();
		/// <summary>
		/// This is the first slot belonging to the real-placement-guide level, and it must stay
		/// directly after OwnerBoard.
		/// </summary>
		new void InitAfterCreation_IRealPlacementGuideImplementation();
		[return: MarshalAs(UnmanagedType.Interface)]
		new Datalib0_intf.IPrimitiveImplementation Internal_GetState_SourceObject();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_Enabled();
		/// <summary>
		/// In this table GetState_GuideType sits between the Enabled getter and setter, so the
		/// getters and setters are not paired. That order is fixed by the native layout.
		/// </summary>
		new GridsNGuidesDefs.TGuideType GetState_GuideType();
		new void SetProperty_Enabled([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		new void SetState_SourceObject([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		new void SetState_GuideType([In] GridsNGuidesDefs.TGuideType argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		new PointArray_intf.IPointArray Intersects([In] [MarshalAs(UnmanagedType.Interface)] GridsNGuides_intf.IRealPlacementGuideImplementation argOtherGuide);
		[return: MarshalAs(UnmanagedType.Interface)]
		new GridsNGuides_intf.IRealPlacementGuideImplementation Replicate_IRealPlacementGuideImplementation();

		#endregion

		#region IPlacementGuideLineImplementation Members

		/// Constructor method for interface class IPlacementGuideLineImplementation.
		/// <param name="argCoord">RT_PCB.TCoordType</param>
		/// <param name="argLineType">GridsNGuidesDefs.tagTPlacementGuideLineType</param>
		/// <returns> System.Void </returns>	
		new void InitAfterCreation_IPlacementGuideLineImplementation			(int	 argCoord
																				, 		GridsNGuidesDefs.TPlacementGuideLineType		argLineType
																				);

		/// Constructor method for interface class IPlacementGuideLineImplementation.
		/// <param name="argx1">RT_PCB.TCoordType</param>
		/// <param name="argy1">RT_PCB.TCoordType</param>
		/// <param name="argx2">RT_PCB.TCoordType</param>
		/// <param name="argy2">RT_PCB.TCoordType</param>
		/// <returns> System.Void </returns>	
		new void InitAfterCreation_IPlacementGuideLineImplementation			(int	 argx1
																				, 	int	 argy1
																				, 	int	 argx2
																				, 	int	 argy2
																				);

		/// Sets the PlacementGuideLine member variable [ WidthPixels ].
		/// <param name="argValue">int</param>
		/// <returns> System.Void </returns>	
		void SetProperty_WidthPixels			([In]	int		argValue
																				);

		/// Gets the PlacementGuideLine member variable [ X ].
		/// <returns> int </returns>	
		int GetProperty_X (
																				);

		/// Gets the PlacementGuideLine member variable [ Y ].
		/// <returns> int </returns>	
		int GetProperty_Y (
																				);

		/// Gets the PlacementGuideLine member variable [ Origin ].
		/// <returns> RT_PCB.TCoordPointWrapper </returns>	
		RT_PCB.TCoordPointWrapper
				GetProperty_Origin (
																				);

		/// Gets the PlacementGuideLine member variable [ Visible ].
		/// <returns> bool </returns>	
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Visible (
																				);

		/// Gets the PlacementGuideLine member variable [ Line ].
		/// <returns> RT_PCB.TCoordLine </returns>	
		RT_PCB.TCoordLine
				GetProperty_Line (
																				);

		/// Gets the PlacementGuideLine member variable [ WidthPixels ].
		/// <returns> int </returns>	
		int GetProperty_WidthPixels (
																				);

		/// Sets the PlacementGuideLine member variable [ X ].
		/// <param name="argValue">int</param>
		/// <returns> System.Void </returns>	
		void SetProperty_X			([In]	int		argValue
																				);

		/// Sets the PlacementGuideLine member variable [ Y ].
		/// <param name="argValue">int</param>
		/// <returns> System.Void </returns>	
		void SetProperty_Y			([In]	int		argValue
																				);

		/// Sets the PlacementGuideLine member variable [ Origin ].
		/// <param name="argValue">RT_PCB.TCoordPointWrapper</param>
		/// <returns> System.Void </returns>	
		void SetProperty_Origin			([In]			 RT_PCB.TCoordPointWrapper				argValue
																				);

		/// Sets the PlacementGuideLine member variable [ Visible ].
		/// <param name="argValue">bool</param>
		/// <returns> System.Void </returns>	
		void SetProperty_Visible			([In] [MarshalAs(UnmanagedType.I1)]	bool		argValue
																				);

		/// Sets the PlacementGuideLine member variable [ Line ].
		/// <param name="argValue">RT_PCB.TCoordLine</param>
		/// <returns> System.Void </returns>	
		void SetProperty_Line			([In]			 RT_PCB.TCoordLine				argValue
																				);

		/// Gets whether the PlacementGuideLine is vertical.
		/// <returns> bool </returns>	
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsVertical (
																				);

		/// Gets whether the PlacementGuideLine is horizontal.
		/// <returns> bool </returns>	
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsHorizontal (
																				);

		/// Gets whether the PlacementGuideLine is at plus 45 degrees.
		/// <returns> bool </returns>	
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsPlus45Degrees (
																				);

		/// Gets whether the PlacementGuideLine is at minus 45 degrees.
		/// <returns> bool </returns>	
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsMinus45Degrees (
																				);

		/// Access method for class : [ GridsNGuides_intf.IPlacementGuideLineImplementation ].
		/// <param name="argX">RT_PCB.TCoordType</param>
		/// <param name="argY">RT_PCB.TCoordType</param>
		/// <returns> System.Void </returns>
		void SetOrigin			([In]	int	 argX
																				,[In] 	int	 argY
																				); 

		/// Method declaration for interface class IPlacementGuideLineImplementation.
		/// <param name="argX">RT_PCB.TCoordType</param>
		/// <param name="argY">RT_PCB.TCoordType</param>
		/// <returns> System.Void </returns>
		void SetClipRectToPoint			([In]	int	 argX
																				,[In] 	int	 argY
																				);

		/// Method declaration for interface class IPlacementGuideLineImplementation.
		/// <param name="argX">RT_PCB.TCoordType</param>
		/// <param name="argY">RT_PCB.TCoordType</param>
		/// <returns> System.Void </returns>
		void MoveOriginTo			([In]	int	 argX
																     ,[In] 	int	 argY
																     );




		#endregion

	}
}
