namespace Melnotro.Pcb.DataModel.Wrappers
{
	/// <summary>
	///  CCoverlayOutlinePolygon object interface.
	/// </summary>
	public class CoverlayOutlinePolygon : SignalLayerPolygon
	{
	/// <summary>
	///  Constructor method.
	/// </summary>
		public CoverlayOutlinePolygon()
			: base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation();
		}	

	/// <summary>
	///  Constructor method.
	/// </summary>
		public CoverlayOutlinePolygon( PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive )
			: base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation( aDMPrimitive );
		}	

		/// <summary>
		/// Call this constructor only from CreateDefault method or derived classes.
		/// </summary>
		protected CoverlayOutlinePolygon( bool dummy1, bool dummy2 )
			: base(false, false)
		{}

		/// <summary>
		/// Needed for "factory".
		/// </summary>
		internal static CoverlayOutlinePolygon CreateDefault()
		{
		    return new CoverlayOutlinePolygon(false, false);
		}
		/// <summary>
		/// Create implementation and return it.
		/// </summary>
		protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
		{
		    BaseImplementation_intf.IBaseImplementation tmpBaseImpl;
		    // Creates the coverlay-specific native object, so the members inherited from
		    // SignalLayerPolygon act on that object.
		    tmpBaseImpl = NativeImplementationFactory.Instance.CreateCoverlayOutlinePolygonImplementation(System.IntPtr.Zero);
		    implementation = tmpBaseImpl;
		    implementation.SetManagedWrapper(this);
		    return tmpBaseImpl;
		}
		/// <summary>
		/// Begin and End are separate native calls; callers pair them around a move.
		/// </summary>
		public void BeginMoveCoverlay( )
		{
			Implementation.BeginMoveCoverlay();
		}
		public void EndMoveCoverlay( )
		{
			Implementation.EndMoveCoverlay();
		}
		/// <summary>
		/// Return type-casted implementation instance.
		/// </summary>
		internal Polyobj_intf.ICoverlayOutlinePolygonImplementation Implementation
		{
		    get
		    {
				return (Polyobj_intf.ICoverlayOutlinePolygonImplementation)implementation;
		    }
		}

	}
}
