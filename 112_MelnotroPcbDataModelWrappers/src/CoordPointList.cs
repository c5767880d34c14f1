/*
 * Wraps a list of coordinate points so managed callers can count, index, edit, copy, transform and
 * import or export it, with every call forwarded to an implementation object obtained from
 * NativeImplementationFactory. The public constructor creates that implementation and then
 * initializes it, while CreateDefault builds a wrapper without creating one. The Implementation
 * property casts the shared implementation field on each access, and Items exposes this same
 * object through the _Items indexer.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
	/// <summary>
	///  CCoordPointList object interface.
	/// </summary>
	public class CoordPointList : BaseWrapper, CoordPointList._Items
	{
	/// <summary>
	///  Constructor method.
	/// </summary>
		public CoordPointList()
			: base(false, false)
		{
			// This must run before InitAfterCreation, because Implementation casts the
			// implementation field that CreateImplementation assigns.
			InvokeCreateImplementation();
			Implementation.InitAfterCreation();
		}	

		/// <summary>
		/// Call this constructor only from CreateDefault method or derived classes.
		/// </summary>
		protected CoordPointList( bool dummy1, bool dummy2 )
			: base(false, false)
		{}

		/// <summary>
		/// Needed for "factory".
		/// </summary>
		internal static CoordPointList CreateDefault()
		{
		    // The dummy flags select the constructor that skips implementation creation, so an
		    // implementation must be attached before any member that uses Implementation is
		    // called.
		    return new CoordPointList(false, false);
		}
        #region Property methods
		/// <summary>
		/// Get implementation for property Count
		/// </summary>
		private int GetProperty_Count()
		{
			return Implementation.GetProperty_Count();
		}
		/// <summary>
		/// Get implementation for property Items
		/// </summary>
		private RT_PCB.TCoordPointWrapper GetProperty_Items( int index )
		{
			return Implementation.GetProperty_Items(index);
		}
		/// <summary>
		/// Set implementation for property Items
		/// </summary>
		private void SetProperty_Items( int index, RT_PCB.TCoordPointWrapper value )
		{
			Implementation.SetProperty_Items(index, value);
		}
        #endregion
		/// <summary>
		/// Create implementation and return it.
		/// </summary>
		protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
		{
		    BaseImplementation_intf.IBaseImplementation tmpBaseImpl;
		    tmpBaseImpl = NativeImplementationFactory.Instance.CreateCoordPointListImplementation(System.IntPtr.Zero);
		    // The field is stored and this wrapper is registered on the implementation before
		    // returning, linking the two in both directions.
		    implementation = tmpBaseImpl;
		    implementation.SetManagedWrapper(this);
		    return tmpBaseImpl;
		}
		public void Clear( )
		{
			Implementation.Clear();
		}
		public void Add( RT_PCB.TCoordPointWrapper point )
		{
			Implementation.Add(point);
		}
		public void Delete( int index )
		{
			Implementation.Delete(index);
		}
		public CoordPointList Replicate( )
		{
			// The replica comes back as an implementation, and GetManagedWrapper maps it to a
			// CoordPointList wrapper.
			return GetManagedWrapper<CoordPointList>((BaseImplementation_intf.IBaseImplementation)Implementation.Replicate());
		}
		public void CopyTo( CoordPointList aDestination )
		{
			// A null destination is passed on as null rather than rejected here;
			// FillCoordinateCollection treats a null aCoordinates the same way.
			Implementation.CopyTo(aDestination?.Implementation);
		}
		public void Export_ToParameters( RT_ParameterList.IParameterList parameters )
		{
			Implementation.Export_ToParameters(parameters);
		}
		public void Import_FromParameters( RT_ParameterList.IParameterList parameters )
		{
			Implementation.Import_FromParameters(parameters);
		}
		public void Mirror( int aAxis, RT_PCB.TMirrorOperation aMirrorOperation )
		{
			Implementation.Mirror(aAxis, aMirrorOperation);
		}
		public void MoveByXY( int aX, int aY )
		{
			Implementation.MoveByXY(aX, aY);
		}
		public void RotateAroundXY( int aX, int aY, double aRotationAngle )
		{
			Implementation.RotateAroundXY(aX, aY, aRotationAngle);
		}
		public bool FillCoordinateCollection( Coordinates aCoordinates, RT_PCB.TV7_LayerWrapper aLayer )
		{
			return Implementation.FillCoordinateCollection(aCoordinates?.Implementation, aLayer);
		}
		public int Count
		{
			get
			{
				return GetProperty_Count();
			}
		} 

		/// <summary>
		/// Because this indexer is implemented explicitly, it is reachable only through the _Items
		/// view, for example list.Items[0].
		/// </summary>
		RT_PCB.TCoordPointWrapper 
		_Items.this[ int index ]
		{
			get
			{
				return GetProperty_Items(index);
			}
			set
			{
				SetProperty_Items(index, value);
			}
		} 

		/// <summary>
		/// Implementation of coll/enum
		/// </summary>
		public _Items Items
		{
			get
			{
				// Returns the wrapper itself, so writes through Items change this list.
				return this;
			}
		}
		/// <summary>
		/// Return type-casted implementation instance.
		/// </summary>
		internal PolyRegionObj_intf.ICoordPointListImplementation Implementation
		{
		    get
		    {
				// The cast throws InvalidCastException if the field holds an implementation of
				// another type.
				return (PolyRegionObj_intf.ICoordPointListImplementation)implementation;
		    }
		}

	public interface _Items
	{
		RT_PCB.TCoordPointWrapper 
		this[ int index ]
		{
			get;
			set;
		}
	}
	}
}
