/*
 * Exposes a connection primitive to managed code as a thin wrapper. Each public property and
 * method forwards to an IConnectionImplementation object obtained from
 * NativeImplementationFactory, and that object holds the actual state. Public construction runs
 * InvokeCreateImplementation and then InitAfterCreation, either with defaults or seeded from an
 * IPCBDM_Primitive. The implementation must exist before any member is touched. The private
 * GetProperty_/SetProperty_ pairs sit between the public properties and the implementation, so
 * endpoints, coordinates, layers and mode are read and written straight through with no caching or
 * checks in this class.
 */
using System;
using PCBDataModel.Interfaces.Primitive;
using Connobj_intf;
using BaseImplementation_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
	public class Connection : Primitive
	{

		#region public interface

		/// <summary>
		/// Implementation only casts the shared implementation field, so the implementation has to
		/// be created before InitAfterCreation can be called on it.
		/// </summary>
		public Connection() : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation();
		}

		/// <summary>
		/// Same sequence as the default constructor, but the new implementation is initialised from
		/// an existing data-model primitive instead of defaults.
		/// </summary>
		public Connection(IPCBDM_Primitive aDMPrimitive) : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation(aDMPrimitive);
		}
		#endregion

		#region internal and private


		/// <summary>
		/// Creates no implementation. Subclasses such as JumperConnection chain here, so only their
		/// own factory object is built and no connection implementation is made first.
		/// </summary>
		protected Connection(bool dummy1, bool dummy2) : base(false, false)
		{}

		// For being able to create the class used in internal diagram constructors etc.
		internal static Connection CreateDefault()
		{
			// Uses the protected constructor, so this class neither creates nor initialises an
			// implementation for the returned object.
			return new Connection(false, false);
		}


	#region accessors for properties

		/// <summary>
		/// Each accessor below forwards one property read or write unchanged to the implementation.
		/// Nothing is validated or cached, so every property get goes to the implementation again.
		/// </summary>
		private RT_PCB.TV7_LayerWrapper GetProperty_Layer1()
		{
			return Implementation.GetProperty_Layer1();
		}
		private RT_PCB.TV7_LayerWrapper GetProperty_Layer2()
		{
			return Implementation.GetProperty_Layer2();
		}
		private RT_PCB.TConnectionMode GetProperty_Mode()
		{
			return Implementation.GetProperty_Mode();
		}
		private RT_PCB.TCoordPointWrapper GetProperty_OneEnd()
		{
			return Implementation.GetProperty_OneEnd();
		}
		private RT_PCB.TCoordPointWrapper GetProperty_OtherEnd()
		{
			return Implementation.GetProperty_OtherEnd();
		}
		private int GetProperty_X1()
		{
			return Implementation.GetProperty_X1();
		}
		private int GetProperty_X2()
		{
			return Implementation.GetProperty_X2();
		}
		private int GetProperty_Y1()
		{
			return Implementation.GetProperty_Y1();
		}
		private int GetProperty_Y2()
		{
			return Implementation.GetProperty_Y2();
		}
		private void SetProperty_Layer1(RT_PCB.TV7_LayerWrapper aValue)
		{
			Implementation.SetProperty_Layer1(aValue);
		}
		private void SetProperty_Layer2(RT_PCB.TV7_LayerWrapper aValue)
		{
			Implementation.SetProperty_Layer2(aValue);
		}
		private void SetProperty_Mode(RT_PCB.TConnectionMode aValue)
		{
			Implementation.SetProperty_Mode(aValue);
		}
		private void SetProperty_OneEnd(RT_PCB.TCoordPointWrapper aValue)
		{
			Implementation.SetProperty_OneEnd(aValue);
		}
		private void SetProperty_OtherEnd(RT_PCB.TCoordPointWrapper aValue)
		{
			Implementation.SetProperty_OtherEnd(aValue);
		}
		private void SetProperty_X1(int aValue)
		{
			Implementation.SetProperty_X1(aValue);
		}
		private void SetProperty_X2(int aValue)
		{
			Implementation.SetProperty_X2(aValue);
		}
		private void SetProperty_Y1(int aValue)
		{
			Implementation.SetProperty_Y1(aValue);
		}
		private void SetProperty_Y2(int aValue)
		{
			Implementation.SetProperty_Y2(aValue);
		}
	#endregion

		#region Implementation handling
		/// <summary>
		/// Passes IntPtr.Zero to the factory and stores the result in the shared implementation
		/// field. It then registers this wrapper on that object and returns it, so the
		/// Implementation property works as soon as this returns.
		/// </summary>
		protected override IBaseImplementation CreateImplementation()
		{
			implementation = NativeImplementationFactory.Instance.CreateConnectionImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);
			return implementation;
		}
		
		// We need this to distinguish which qualifications are ours in case of multiple direct inheritance
		new internal IConnectionImplementation Implementation => (IConnectionImplementation)implementation;

		#endregion

		#region Methods

		/// <summary>
		/// Delegates entirely to the implementation. No wrapper state needs refreshing afterwards,
		/// because every property reads through again.
		/// </summary>
		public void Swap()
		{
			Implementation.Swap();
		}

		#endregion

		#region Properties
		public RT_PCB.TCoordPointWrapper OneEnd
		{
			get { return GetProperty_OneEnd(); }
			set { SetProperty_OneEnd(value); }
		}
		public RT_PCB.TCoordPointWrapper OtherEnd
		{
			get { return GetProperty_OtherEnd(); }
			set { SetProperty_OtherEnd(value); }
		}
		/// <summary>
		/// x1/y1 and x2/y2 are separate integer accessors alongside OneEnd and OtherEnd. Each
		/// forwards on its own, and this class does not keep them consistent with one another.
		/// </summary>
		public int x1
		{
			get { return GetProperty_X1(); }
			set { SetProperty_X1(value); }
		}
		public int y1
		{
			get { return GetProperty_Y1(); }
			set { SetProperty_Y1(value); }
		}
		public int x2
		{
			get { return GetProperty_X2(); }
			set { SetProperty_X2(value); }
		}
		public int y2
		{
			get { return GetProperty_Y2(); }
			set { SetProperty_Y2(value); }
		}
		public RT_PCB.TV7_LayerWrapper Layer1
		{
			get { return GetProperty_Layer1(); }
			set { SetProperty_Layer1(value); }
		}
		public RT_PCB.TV7_LayerWrapper Layer2
		{
			get { return GetProperty_Layer2(); }
			set { SetProperty_Layer2(value); }
		}
		public RT_PCB.TConnectionMode Mode
		{
			get { return GetProperty_Mode(); }
			set { SetProperty_Mode(value); }
		}
		#endregion

		#endregion
	}
}
