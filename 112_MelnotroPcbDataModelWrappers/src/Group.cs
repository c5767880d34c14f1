using System;
using PCBDataModel.Interfaces.Primitive;
using PCBDataModel.Interfaces.SafeIntegerList;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Wrappers
{
	/// <summary>
	/// Group Object
	/// </summary>
	/// <remarks>This class is the public interface for the Melnotro PCB Editor's Group object.</remarks>
	public class Group : Primitive
	{
		/// <summary>
		/// Lazily filled copy of the implementation cast, so repeated property calls skip the cast;
		/// it is set on first use of Implementation and never cleared here.
		/// </summary>
		private Datalib0_intf.IGroupImplementation cache;

		/// <summary>
		/// Passes (false, false) to the base so the base does not build its own implementation;
		/// this constructor then creates the group implementation itself before initialising it.
		/// </summary>
		public Group() : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation();
		}

		public Group(IPCBDM_Primitive aDMPrimitive) : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation(aDMPrimitive);
		}

		/// <summary>
		/// Builds a wrapper with no native implementation attached; only subclasses and
		/// CreateDefault use it, and the caller must attach one before touching Implementation.
		/// </summary>
		protected Group(bool dummy1, bool dummy2) : base(false, false)
		{
		}

		/// <summary>
		/// Returns a wrapper with no implementation; any member call on it before one is attached
		/// will fail inside Implementation.
		/// </summary>
		internal static Group CreateDefault()
		{
			return new Group(false, false);
		}

		//#############################################################################################
		// Group.
		// GetProperty_x
		// SetProperty_x
		// GetProperty_y
		// SetProperty_y
		// GetProperty_lx
		// SetProperty_lx
		// GetProperty_ly
		// SetProperty_ly
		// GetProperty_hx
		// SetProperty_hx
		// GetProperty_hy
		// SetProperty_hy
		// GetProperty_SelLowX
		// SetProperty_SelLowX
		// GetProperty_SelLowY
		// SetProperty_SelLowY
		// GetProperty_SelHighX
		// SetProperty_SelHighX
		// GetProperty_SelHighY
		// SetProperty_SelHighY

		/// <summary>
		/// Get the Group X (Group origin x) Coordinate.
		/// </summary>
		private int GetProperty_x()
		{
			return Implementation.GetProperty_x();
		}

		/// <summary>
		/// Set the primitive X Coordinate.
		/// </summary>
		private void SetProperty_x(int aValue)
		{
			Implementation.SetProperty_x(aValue);
		}

		/// <summary>
		/// Get the Group Y (Group origin y) Coordinate.
		/// </summary>
		private int GetProperty_y()
		{
			return Implementation.GetProperty_y();
		}

		/// <summary>
		/// Set the Group Y Coordinate.
		/// </summary>
		private void SetProperty_y(int aValue)
		{
			Implementation.SetProperty_y(aValue);
		}

		/// <summary>
		/// Get the Group Lower X (Bounding rectangle lower x-coordinate) Coordinate.
		/// </summary>
		private int GetProperty_lx()
		{
			return Implementation.GetProperty_lx();
		}

		/// <summary>
		/// Set the Group Lower X Coordinate.
		/// </summary>
		private void SetProperty_lx(int aValue)
		{
			Implementation.SetProperty_lx(aValue);
		}

		/// <summary>
		/// Get the Group Lower Y (Bounding rectangle lower y-coordinate) Coordinate.
		/// </summary>
		private int GetProperty_ly()
		{
			return Implementation.GetProperty_ly();
		}

		/// <summary>
		/// Set the Group Lower Y Coordinate.
		/// </summary>
		private void SetProperty_ly(int aValue)
		{
			Implementation.SetProperty_ly(aValue);
		}

		/// <summary>
		/// Get the Group Higher X (Bounding rectangle higher x-coordinate) Coordinate.
		/// </summary>
		private int GetProperty_hx()
		{
			return Implementation.GetProperty_hx();
		}

		/// <summary>
		/// Set the Group Higher X Coordinate.
		/// </summary>
		private void SetProperty_hx(int aValue)
		{
			Implementation.SetProperty_hx(aValue);
		}

		/// <summary>
		/// Get the Group Higher Y (Bounding rectangle higher y-coordinate) Coordinate.
		/// </summary>
		private int GetProperty_hy()
		{
			return Implementation.GetProperty_hy();
		}

		/// <summary>
		/// Set the Group Higher Y Coordinate.
		/// </summary>
		private void SetProperty_hy(int aValue)
		{
			Implementation.SetProperty_hy(aValue);
		}

		/// <summary>
		/// Get the Group Selection Lower X Coordinate.
		/// </summary>
		private int GetProperty_SelLowX()
		{
			return Implementation.GetProperty_SelLowX();
		}

		/// <summary>
		/// Set the Group Selection Lower X Coordinate.
		/// </summary>
		private void SetProperty_SelLowX(int aValue)
		{
			Implementation.SetProperty_SelLowX(aValue);
		}

		/// <summary>
		/// Get the Group Selection Lower Y Coordinate.
		/// </summary>
		private int GetProperty_SelLowY()
		{
			return Implementation.GetProperty_SelLowY();
		}

		/// <summary>
		/// Set the Group Selection Lower Y Coordinate.
		/// </summary>
		private void SetProperty_SelLowY(int aValue)
		{
			Implementation.SetProperty_SelLowY(aValue);
		}

		/// <summary>
		/// Get the Group Selection Higher X Coordinate.
		/// </summary>
		private int GetProperty_SelHighX()
		{
			return Implementation.GetProperty_SelHighX();
		}

		/// <summary>
		/// Set the Group Selection Higher X Coordinate.
		/// </summary>
		private void SetProperty_SelHighX(int aValue)
		{
			Implementation.SetProperty_SelHighX(aValue);
		}

		/// <summary>
		/// Get the Group Selection Higher Y Coordinate.
		/// </summary>
		private int GetProperty_SelHighY()
		{
			return Implementation.GetProperty_SelHighY();
		}

		/// <summary>
		/// Set the Group Selection Higher Y Coordinate.
		/// </summary>
		private void SetProperty_SelHighY(int aValue)
		{
			Implementation.SetProperty_SelHighY(aValue);
		}

		private bool GetProperty_PrimitiveLock()
		{
			return Implementation.GetProperty_PrimitiveLock();
		}
		private void SetProperty_PrimitiveLock(bool aValue)
		{
			Implementation.SetProperty_PrimitiveLock(aValue);
		}
		private T3DGroupData GetProperty_GroupData3D()
		{
			return BaseWrapper.GetManagedWrapper<T3DGroupData>(Implementation.GetProperty_GroupData3D());
		}
		private Container GetProperty_Container()
		{
			return BaseWrapper.GetManagedWrapper<Container>(Implementation.GetProperty_Container());
		}

		protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
		{
			// The factory is given IntPtr.Zero, and the wrapper registers itself with the new
			// object so native code can map back to this managed instance.
			implementation = NativeImplementationFactory.Instance.CreateGroupImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);
			return implementation;
		}

		public void RegisterWithGroupWarehouse(Primitive p)
		{
			// A null primitive is passed through as a null implementation rather than rejected
			// here; the native side decides what that means.
			Implementation.RegisterWithGroupWarehouse(p?.Implementation);
		}

		public void CancelGroupWarehouseRegistration(Primitive p)
		{
			Implementation.CancelGroupWarehouseRegistration(p?.Implementation);
		}

		public void CancelPrimitivePrimaryWarehouseRegistrations(Primitive aPrimitive)
		{
			Implementation.CancelPrimitivePrimaryWarehouseRegistrations(aPrimitive?.Implementation);
		}

		public void CancelAllPrimitivePrimaryWarehouseRegistrations()
		{
			Implementation.CancelAllPrimitivePrimaryWarehouseRegistrations();
		}

		public void CancelAllPrimitiveRegistrations()
		{
			Implementation.CancelAllPrimitiveRegistrations();
		}

		public void FreePrimitives()
		{
			Implementation.FreePrimitives();
		}

		/// <summary>
		/// Returns the managed wrapper registered for the native result, so the same native object
		/// yields the same wrapper kind rather than a new copy.
		/// </summary>
		public Primitive GetPrimitiveAt(int i, TObjectId aObjectId)
		{
			return BaseWrapper.GetManagedWrapper<Primitive>(Implementation.GetPrimitiveAt(i, aObjectId));
		}

		public int GetPrimitiveCount(TObjectSet aObjSet)
		{
			return Implementation.GetPrimitiveCount(aObjSet);
		}

		public void ProcessItems(ItemMethod aProc, TObjectSet aObjSet)
		{
			// The delegate is wrapped before it crosses to native code; each call here makes a new
			// wrapper for the callback.
			Implementation.ProcessItems(ItemMethodWrapper.Create(aProc), aObjSet);
		}

		public void ProcessItems(Action<Primitive> aProc, TObjectSet aObjSet)
		{
			Implementation.ProcessItems(ProcPrimitiveWrapper.Create(aProc), aObjSet);
		}

		public bool Contains(Primitive aPrimitive)
		{
			return Implementation.Contains(aPrimitive?.Implementation);
		}

		/// <summary>
		/// Sets the bounding box for a group, but doesn't change any member positions.
		/// </summary>
		public bool FastSetState_XSizeYSize()
		{
			return Implementation.FastSetState_XSizeYSize();
		}

		public void SetState_Layer(TV7_LayerWrapper aLayer)
		{
			Implementation.SetState_Layer(aLayer);
		}

		public void SetState_LayersUsedArray()
		{
			Implementation.SetState_LayersUsedArray();
		}

		public void RemoveAutoInsertedConnectionsFromGroup(bool aHiddenOnly = false)
		{
			Implementation.RemoveAutoInsertedConnectionsFromGroup(aHiddenOnly);
		}

		public void SetUnionIndexForAll()
		{
			Implementation.SetUnionIndexForAll();
		}

		/// <summary>
		/// Get the Group Layer Used.
		/// </summary>
		public bool GetLayerUsed(TV7_LayerWrapper l)
		{
			return Implementation.GetLayerUsed(l);
		}

		/// <summary>
		/// Set the Group Layer Used.
		/// </summary>
		public void SetLayerUsed(TV7_LayerWrapper l, bool value)
		{
			Implementation.SetLayerUsed(l, value);
		}

		/// <summary>
		/// When generating layer dependent primitives, such as serpentines, the container for its sub-primitives
		/// must be changed from the default (static). Also, some primitives are sensitive to this, such as Poly.
		/// Warning: It will free the contents of the container if it already existed.
		/// Do not use this this to convert Poly.Hatched to Poly.Normal, since it will change the outline points.
		/// Use SetState_Kind to convert between Poly.Normal and Poly.Hatched.
		/// </summary>
		public AbstractContainerDefs.ContainerKind ChangeContainerKind(AbstractContainerDefs.ContainerKind aNewStructure)
		{
			return Implementation.ChangeContainerKind(aNewStructure);
		}

		public void ClearLayerUsed()
		{
			Implementation.ClearLayerUsed();
		}

		public int x
		{
			get => GetProperty_x();

			set => SetProperty_x(value);
		}

		public int y
		{
			get => GetProperty_y();

			set => SetProperty_y(value);
		}

		public int lx
		{
			get => GetProperty_lx();

			set => SetProperty_lx(value);
		}

		public int ly
		{
			get => GetProperty_ly();

			set => SetProperty_ly(value);
		}

		public int hx
		{
			get => GetProperty_hx();

			set => SetProperty_hx(value);
		}

		public int hy
		{
			get => GetProperty_hy();

			set => SetProperty_hy(value);
		}

		public int SelLowX
		{
			get => GetProperty_SelLowX();

			set => SetProperty_SelLowX(value);
		}

		public int SelLowY
		{
			get => GetProperty_SelLowY();

			set => SetProperty_SelLowY(value);
		}

		public int SelHighX
		{
			get => GetProperty_SelHighX();

			set => SetProperty_SelHighX(value);
		}

		public int SelHighY
		{
			get => GetProperty_SelHighY();

			set => SetProperty_SelHighY(value);
		}

		public bool PrimitiveLock
		{
			get => GetProperty_PrimitiveLock();

			set => SetProperty_PrimitiveLock(value);
		}

		public Container Container => GetProperty_Container();

		public T3DGroupData GroupData3D => GetProperty_GroupData3D();

		/// <summary>
		/// Because the cast result is cached, replacing the implementation field after first use
		/// leaves this property returning the old object.
		/// </summary>
		internal Datalib0_intf.IGroupImplementation Implementation => cache ?? (cache = (Datalib0_intf.IGroupImplementation)implementation);

	}  // End of Class Group.
}
