/*
 * Wraps a native bending-line object and forwards every property and operation of this class to
 * it. Each public constructor calls InvokeCreateImplementation and then an InitAfterCreation
 * overload on Implementation, which is a cast of the implementation field that
 * CreateImplementation assigns. Private GetProperty_/SetProperty_ and GetState_/SetState_ helpers
 * back the public properties. Region names are exposed as an indexed property through the nested
 * _RegionName interface. Native results such as the board region are mapped back to managed
 * wrappers with GetManagedWrapper.
 */
using System;
using BaseImplementation_intf;
using PCBDataModel.Interfaces.SplitLines;
using RT_PCB;

using System.Runtime.CompilerServices;

namespace Melnotro.Pcb.DataModel.Wrappers
{
	/// <summary>
	/// The class implements _RegionName itself, so the RegionName property can hand out this
	/// instead of a separate object.
	/// </summary>
	public class BendingLine  : SplitPolyLineAbstract, BendingLine._RegionName
	{
	/// <summary>
	/// Builds the native object and initialises it from a board region. A null region is passed on
	/// as a null native reference rather than dereferenced.
	/// </summary>
	public BendingLine(
		Primitive aBoardRegion
	)
	: base(
		false,
false
	)
	{
		InvokeCreateImplementation();
		Implementation.InitAfterCreation_IBendingLineImplementation(aBoardRegion == null ? null :aBoardRegion.Implementation);

	}
	/// <summary>
	/// Initialises from an existing data-model bending line, which is handed to the native side
	/// directly, null included.
	/// </summary>
	public BendingLine(
		PCBDataModel.Interfaces.SplitLines.IPCBDM_BendingLine aDMBendingLine
	)
	: base(
		false,
false
	)
	{
		InvokeCreateImplementation();
		Implementation.InitAfterCreation_IBendingLineImplementation(aDMBendingLine);

	}
	/// <summary>
	/// Creates the native object and runs the parameterless InitAfterCreation, with no region or
	/// data-model source.
	/// </summary>
	public BendingLine(
		
	)
	: base(
		false,
false
	)
	{
		InvokeCreateImplementation();
		Implementation.InitAfterCreation();

	}
		/// <summary>
		/// Both flags are ignored and the base always gets false, false. No native object is
		/// created by this constructor.
		/// </summary>
		protected BendingLine(
			bool dummy1,
bool dummy2
		)
		: base(
		false,
false
		)
		{
			//Construct partially and call InitAfterCreation manually.
		}

		/// <summary>
		/// Returns a wrapper built through the protected constructor, so this method creates no
		/// native implementation and leaves all setup to the caller.
		/// </summary>
		internal static BendingLine CreateDefault()
		{
		    return new BendingLine(
			    false,
false
		    );
		}

		private bool GetProperty_Selected()
		{
			return Implementation.GetProperty_Selected();
		}

		private void SetProperty_Selected(bool aValue)
		{
			Implementation.SetProperty_Selected(aValue);
		}

		private string GetProperty_Name()
		{
			return Implementation.GetProperty_Name();
		}

		private void SetProperty_Name(string aValue)
		{
			Implementation.SetProperty_Name(aValue);
		}

		private PCBDataModel.Interfaces.SplitLines.IPCBDM_BendingLine GetProperty_DMBendingLine()
		{
			return Implementation.GetProperty_DMBendingLine();
		}

		private int GetProperty_Radius()
		{
			return Implementation.GetProperty_Radius();
		}

		private void SetProperty_Radius(int aValue)
		{
			Implementation.SetProperty_Radius(aValue);
		}

		private double GetProperty_Angle()
		{
			return Implementation.GetProperty_Angle();
		}

		private void SetProperty_Angle(double aValue)
		{
			Implementation.SetProperty_Angle(aValue);
		}

		private int GetProperty_FoldIndex()
		{
			return Implementation.GetProperty_FoldIndex();
		}

		private void SetProperty_FoldIndex(int aValue)
		{
			Implementation.SetProperty_FoldIndex(aValue);
		}

		private Primitive GetProperty_BoardRegion()
		{
			// Maps the native region back to its managed Primitive wrapper. The trailing ! only
			// silences nullable warnings and does no runtime check, so a null from
			// GetManagedWrapper reaches the caller unchanged.
			return GetManagedWrapper<Primitive>(Implementation.GetProperty_BoardRegion())!;
		}

		/// <summary>
		/// No bounds check happens here; the index goes to the native side exactly as given.
		/// </summary>
		private string GetProperty_RegionName(int aIndex)
		{
			return Implementation.GetProperty_RegionName(aIndex);
		}

		private int GetProperty_RegionNamesCount()
		{
			return Implementation.GetProperty_RegionNamesCount();
		}

		private double GetProperty_Rotation()
		{
			return Implementation.GetProperty_Rotation();
		}

		private void SetProperty_Rotation(double aValue)
		{
			Implementation.SetProperty_Rotation(aValue);
		}

		private int GetState_AffectedWidth()
		{
			return Implementation.GetState_AffectedWidth();
		}

		private bool GetState_Locked()
		{
			return Implementation.GetState_Locked();
		}

		private void SetState_Locked(bool aValue)
		{
			Implementation.SetState_Locked(aValue);
		}

		private bool GetProperty_InEditState()
		{
			return Implementation.GetProperty_InEditState();
		}

		private void SetProperty_InEditState(bool aValue)
		{
			Implementation.SetProperty_InEditState(aValue);
		}

		/// <summary>
		/// Creates the native object with IntPtr.Zero and registers this wrapper on it with
		/// SetManagedWrapper. The same object is stored in the implementation field and returned.
		/// </summary>
		protected override IBaseImplementation CreateImplementation()
		{
			implementation = NativeImplementationFactory.Instance.CreateBendingLineImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);
			return implementation;
		}

		public RT_PCB.TCoordPointWrapper GetState_FromPoint(
			
		)
		{
			return Implementation.GetState_FromPoint(
				    
			);

		}

		public RT_PCB.TCoordPointWrapper GetState_ToPoint(
			
		)
		{
			return Implementation.GetState_ToPoint(
				    
			);

		}

		/// <summary>
		/// Both end points are set in one call; there is no separate setter for just one of them.
		/// </summary>
		public void SetState_FromToPoints(
			RT_PCB.TCoordPointWrapper aFromPoint,
RT_PCB.TCoordPointWrapper aToPoint
		)
		{
			Implementation.SetState_FromToPoints(
				    aFromPoint,
aToPoint
			);

		}

		public bool IsAffectRegion(
			string aRegionName
		)
		{
			return Implementation.IsAffectRegion(
				    aRegionName
			);

		}

		public bool IsAffectRegionFullCheck(
			string aRegionName
		)
		{
			return Implementation.IsAffectRegionFullCheck(
				    aRegionName
			);

		}

		public void AddRegion(
			string aRegionName
		)
		{
			Implementation.AddRegion(
				    aRegionName
			);

		}

		public void RemoveRegion(
			string aRegionName
		)
		{
			Implementation.RemoveRegion(
				    aRegionName
			);

		}

		/// <summary>
		/// The offsets are passed through unchanged. For example, MoveByXY(10, -5) asks the native
		/// side for a shift of +10 in X and -5 in Y.
		/// </summary>
		public void MoveByXY(
			int dX,
int dY
		)
		{
			Implementation.MoveByXY(
				    dX,
dY
			);

		}

		public void SetState_Mirror(
			int axis,
RT_PCB.TMirrorOperation mirrorOperation
		)
		{
			Implementation.SetState_Mirror(
				    axis,
mirrorOperation
			);

		}

		public void SetState_RotateAroundXY(
			int ax,
int ay,
double rotationAngle
		)
		{
			Implementation.SetState_RotateAroundXY(
				    ax,
ay,
rotationAngle
			);

		}

		public bool IsPointInBendingZone(
			int aX,
int aY
		)
		{
			return Implementation.IsPointInBendingZone(
				    aX,
aY
			);

		}

	    /// <summary>
	    /// Read-only. No setter is exposed for the data-model link.
	    /// </summary>
	    public PCBDataModel.Interfaces.SplitLines.IPCBDM_BendingLine DMBendingLine
	    {
		    get
		    {
			    return GetProperty_DMBendingLine();
		    }
	    }

	    public bool Selected
	    {
		    get
		    {
			    return GetProperty_Selected();
		    }

		    set
		    {
			    SetProperty_Selected(value);
		    }
	    }

	    public int Radius
	    {
		    get
		    {
			    return GetProperty_Radius();
		    }

		    set
		    {
			    SetProperty_Radius(value);
		    }
	    }

	    public double Angle
	    {
		    get
		    {
			    return GetProperty_Angle();
		    }

		    set
		    {
			    SetProperty_Angle(value);
		    }
	    }

	    public int FoldIndex
	    {
		    get
		    {
			    return GetProperty_FoldIndex();
		    }

		    set
		    {
			    SetProperty_FoldIndex(value);
		    }
	    }

	    public Primitive BoardRegion
	    {
		    get
		    {
			    return GetProperty_BoardRegion();
		    }
	    }

	    public string Name
	    {
		    get
		    {
			    return GetProperty_Name();
		    }

		    set
		    {
			    SetProperty_Name(value);
		    }
	    }

	    public double Rotation
	    {
		    get
		    {
			    return GetProperty_Rotation();
		    }

		    set
		    {
			    SetProperty_Rotation(value);
		    }
	    }

	    public int RegionNamesCount
	    {
		    get
		    {
			    return GetProperty_RegionNamesCount();
		    }
	    }

	    public interface _RegionName
	    {
		    string this[int aIndex] { get; }
	    }

	    /// <summary>
	    /// Returns this typed as _RegionName. That way line.RegionName[i] lands in the explicit
	    /// indexer below and from there in GetProperty_RegionName(i).
	    /// </summary>
	    public BendingLine._RegionName RegionName
	    {
		    get
		    {
			    return this;
		    }
	    }

	    /// <summary>
	    /// Explicit implementation, so the indexer is reachable only through the _RegionName view
	    /// and not directly on BendingLine.
	    /// </summary>
	    string BendingLine._RegionName.this[int aIndex] { get { return GetProperty_RegionName(aIndex); } }

	    public bool InEditState
	    {
		    get
		    {
			    return GetProperty_InEditState();
		    }

		    set
		    {
			    SetProperty_InEditState(value);
		    }
	    }

	    /// <summary>
	    /// Read through GetState_AffectedWidth and has no setter, unlike Locked, which also goes
	    /// through the GetState_/SetState_ pair.
	    /// </summary>
	    public int AffectedWidth
	    {
		    get
		    {
			    return GetState_AffectedWidth();
		    }
	    }

	    public bool Locked
	    {
		    get
		    {
			    return GetState_Locked();
		    }

		    set
		    {
			    SetState_Locked(value);
		    }
	    }

	    /// <summary>
	    /// Casts the shared implementation field to the bending-line interface on every access. If
	    /// the field holds an object of another type, the explicit cast throws
	    /// InvalidCastException.
	    /// </summary>
	    internal BendingLineObj_intf.IBendingLineImplementation Implementation
	    {
		    get
		    {
			    return (BendingLineObj_intf.IBendingLineImplementation)implementation;
		    }
	    }
	}
}
