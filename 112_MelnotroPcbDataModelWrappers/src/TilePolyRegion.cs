/*
 * Wraps a tile polygon region around a native implementation. CreateImplementation builds it
 * through NativeImplementationFactory with a zero handle, stores it in the inherited field and
 * links it back to this wrapper. The public constructors then initialise it, either empty or from
 * a data-model primitive.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
	public class TilePolyRegion : PolyRegion
	{
		public TilePolyRegion()
			: base(false, false) 
		{
			this.InvokeCreateImplementation();
			this.Implementation.InitAfterCreation();
		}

		public TilePolyRegion(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
			: base(false, false) 
		{
			this.InvokeCreateImplementation();
			this.Implementation.InitAfterCreation(aDMPrimitive);
		}

		/// <summary>
		/// Creates no implementation; CreateDefault relies on this overload.
		/// </summary>
		protected TilePolyRegion(bool dummy1, bool dummy2)
			: base(false, false) 
		{
		}

		internal static TilePolyRegion CreateDefault()
		{
			return new TilePolyRegion(false, false);
		}
		
		protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
		{
			this.implementation = NativeImplementationFactory.Instance.CreateTilePolyRegionImplementation(System.IntPtr.Zero);
			this.implementation.SetManagedWrapper(this);
			return this.implementation;
		}
		

		internal TilePolyRegionObj_intf.ITilePolyRegionImplementation Implementation
		{
			get
			{
				return (TilePolyRegionObj_intf.ITilePolyRegionImplementation)(this.implementation);
			}
		}
	}
}
