/*
 * Declares the COM-visible, IUnknown-based interface for a guide made of a single point, extending
 * the real placement guide interface. Every base member is restated with new so it takes a slot in
 * this interface's own vtable, in the order written, ahead of the point-specific members. The
 * point's own members offer two InitAfterCreation overloads, taking either separate X and Y
 * coordinates or a point wrapper, plus X, Y and Point accessors for reading or changing the
 * position.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;
using Melnotro.Edp.Interfaces;
using Melnotro.Edp.Classes;

namespace GridsNGuides_intf
{
    /// Interface for class IPlacementGuideSnapPointImplementation.
    /// <remarks>
    /// Represents a guide that is a single point.
    /// </remarks>
    [ ComVisibleAttribute( true ),
    InterfaceTypeAttribute( ComInterfaceType.InterfaceIsIUnknown ),
    GuidAttribute( "1bf4dc0c-33d3-5a48-a5eb-0599280e1a4f" )
    ]
    public interface IPlacementGuideSnapPointImplementation : GridsNGuides_intf.IRealPlacementGuideImplementation
   {

		#region Base Interface Members

		/// <summary>
		/// COM interop does not carry inherited members into a derived interface's vtable, which is
		/// why each one is repeated here. Slot order follows these declarations, so reordering,
		/// adding or removing any of them shifts every later slot and breaks native callers built
		/// against this layout.
		/// </summary>
		new nint GetOrCreateNativeWrapper();
		/// <summary>
		/// The handle is pointer-sized: nint is 32 or 64 bits wide to match the running process.
		/// </summary>
		new void SetNativeWrapper(nint argValue);
		/// <summary>
		/// The returned wrapper crosses the boundary as a COM interface pointer, not as a variant.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		new object GetOrCreateManagedWrapper();
		new void SetManagedWrapper([In] [MarshalAs(UnmanagedType.Interface)] object argValue);
		/// <summary>
		/// The flag is marshalled as a one-byte boolean (I1) instead of the four-byte default, and
		/// every bool in this interface is declared the same way.
		/// </summary>
		new void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
		[return: MarshalAs(UnmanagedType.Interface)]
		new ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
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
		/// The four bounds are passed by reference so the implementation can fill them, low corner
		/// before high corner. Get_BoundingRectangle below returns the same kind of data as a
		/// rectangle wrapper.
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
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_IsMCADSource();
		/// <summary>
		/// Coordinates go in as integers and the distance comes back as a double, so a result can
		/// fall between whole coordinate units.
		/// </summary>
		new double DistanceToPoint([In] int argX, [In] int argY);
		new RT_PCB.TCoordPointWrapper SnapPoint([In] int argX, [In] int argY);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool EquivalentOneOfBasePoint([In] int argX, [In] int argY);
		new void MoveByXY([In] int argdX, [In] int argdY);
		/// <summary>
		/// The prefix is marshalled as a BSTR. Import_FromParameters takes the same list-and-prefix
		/// pair and returns a one-byte bool.
		/// </summary>
		new void Export_ToParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In] [MarshalAs(UnmanagedType.BStr)] string argPrefix);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool Import_FromParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In] [MarshalAs(UnmanagedType.BStr)] string argPrefix);
		/// <summary>
		/// The grid manager arrives only as the generic base implementation interface, so any
		/// object of that type can be passed.
		/// </summary>
		new void SetGridManager([In] [MarshalAs(UnmanagedType.Interface)] BaseImplementation_intf.IBaseImplementation argGrdiManager);
		[return: MarshalAs(UnmanagedType.Interface)]
		new Datalib0_intf.IPrimitiveImplementation OwnerBoard();
		/// <summary>
		/// This is the base guide's own initializer, kept apart from the point guide's overloads
		/// further down.
		/// </summary>
		new void InitAfterCreation_IRealPlacementGuideImplementation();
		[return: MarshalAs(UnmanagedType.Interface)]
		new Datalib0_intf.IPrimitiveImplementation Internal_GetState_SourceObject();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_Enabled();
		/// <summary>
		/// The guide type is read through a GetState_ method but written through SetState_GuideType
		/// below.
		/// </summary>
		new GridsNGuidesDefs.TGuideType GetState_GuideType();
		new void SetProperty_Enabled([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		new void SetState_SourceObject([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		new void SetState_GuideType([In] GridsNGuidesDefs.TGuideType argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		new PointArray_intf.IPointArray Intersects([In] [MarshalAs(UnmanagedType.Interface)] GridsNGuides_intf.IRealPlacementGuideImplementation argOtherGuide);
		/// <summary>
		/// Unlike Replicate above, this copy takes no copy mode and returns the real-guide
		/// interface rather than the contained-object one.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		new GridsNGuides_intf.IRealPlacementGuideImplementation Replicate_IRealPlacementGuideImplementation();

		#endregion

		#region IPlacementGuideSnapPointImplementation Members

		/// Constructor method for interface class IPlacementGuideSnapPointImplementation.
		/// <param name="argX">TCoordType</param>
		/// <param name="argY">TCoordType</param>
		/// <returns> System.Void </returns>	
		new void InitAfterCreation_IPlacementGuideSnapPointImplementation			(int	 argX
																				, 	int	 argY
																				);

		/// Constructor method for interface class IPlacementGuideSnapPointImplementation.
		/// <param name="argPoint">TCoordPointWrapper</param>
		/// <returns> System.Void </returns>	
		new void InitAfterCreation_IPlacementGuideSnapPointImplementation			(			 RT_PCB.TCoordPointWrapper				argPoint
																				);

		/// Gets the GridsNGuides_intf.PlacementGuideSnapPoint member variable [ X ].
		/// <returns> int </returns>	
		int GetProperty_X (
																				);

		/// Gets the GridsNGuides_intf.PlacementGuideSnapPoint member variable [ Y ].
		/// <returns> int </returns>	
		int GetProperty_Y (
																				);

		/// Gets the GridsNGuides_intf.PlacementGuideSnapPoint member variable [ Point ].
		/// <returns> RT_PCB.TCoordPointWrapper </returns>	
		RT_PCB.TCoordPointWrapper
				GetProperty_Point (
																				);

		/// Sets the GridsNGuides_intf.PlacementGuideSnapPoint member variable [ X ].
		/// <param name="argValue">int</param>
		/// <returns> System.Void </returns>	
		void SetProperty_X			([In]	int		argValue
																				);

		/// Sets the GridsNGuides_intf.PlacementGuideSnapPoint member variable [ Y ].
		/// <param name="argValue">int</param>
		/// <returns> System.Void </returns>	
		void SetProperty_Y			([In]	int		argValue
																				);

		/// Sets the GridsNGuides_intf.PlacementGuideSnapPoint member variable [ Point ].
		/// <param name="argValue">RT_PCB.TCoordPointWrapper</param>
		/// <returns> System.Void </returns>	
		void SetProperty_Point			([In]			 RT_PCB.TCoordPointWrapper				argValue
																				);




		#endregion

	}
}
