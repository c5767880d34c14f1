namespace Melnotro.Pcb.DataModel.Wrappers
{
	/// <summary>
	///  CSignalPlaneLayerPolygon object interface.
	/// </summary>
	public class SignalPlaneLayerPolygon : SignalLayerPolygon
	{
	/// <summary>
	///  Constructor method.
	/// </summary>
		public SignalPlaneLayerPolygon()
			: base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation();
		}	

	/// <summary>
	///  Constructor method.
	/// </summary>
		public SignalPlaneLayerPolygon( PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive )
			: base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation( aDMPrimitive );
		}	

		/// <summary>
		/// Call this constructor only from CreateDefault method or derived classes.
		/// </summary>
		protected SignalPlaneLayerPolygon( bool dummy1, bool dummy2 )
			: base(false, false)
		{}

		/// <summary>
		/// Needed for "factory".
		/// </summary>
		internal static SignalPlaneLayerPolygon CreateDefault()
		{
		    return new SignalPlaneLayerPolygon(false, false);
		}
        #region Property methods
		/// <summary>
		/// Get implementation for property MainContourDirect
		/// </summary>
		private RT_PCB.IPCB_GeometricPolygon GetProperty_MainContourDirect()
		{
			// The getter reads through the Direct accessor while the setter goes through
			// SetState_MainContour, so reading and writing use different native paths.
			return Implementation.GetProperty_MainContourDirect();
		}
		/// <summary>
		/// Set implementation for property MainContour
		/// </summary>
		private void SetState_MainContour( RT_PCB.IPCB_GeometricPolygon aValue )
		{
			Implementation.SetState_MainContour(aValue);
		}
        #endregion
		/// <summary>
		/// Create implementation and return it.
		/// </summary>
		protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
		{
		    BaseImplementation_intf.IBaseImplementation tmpBaseImpl;
		    tmpBaseImpl = NativeImplementationFactory.Instance.CreateSignalPlaneLayerPolygonImplementation(System.IntPtr.Zero);
		    implementation = tmpBaseImpl;
		    implementation.SetManagedWrapper(this);
		    return tmpBaseImpl;
		}
		public void ExtractRegions( PourablePolygon aSplitPlane )
		{
			// Takes any PourablePolygon; null is passed on as a null native argument.
			Implementation.ExtractRegions(aSplitPlane?.Implementation);
		}
		/// <summary>
		/// Get and set are not one symmetric native property; see the private accessors above.
		/// </summary>
		public RT_PCB.IPCB_GeometricPolygon MainContour
		{
			get
			{
				return GetProperty_MainContourDirect();
			}
			set
			{
				SetState_MainContour(value);
			}
		} 

		/// <summary>
		/// Return type-casted implementation instance.
		/// </summary>
		internal Polyobj_intf.ISignalPlaneLayerPolygonImplementation Implementation
		{
		    get
		    {
				return (Polyobj_intf.ISignalPlaneLayerPolygonImplementation)implementation;
		    }
		}

	}
}
