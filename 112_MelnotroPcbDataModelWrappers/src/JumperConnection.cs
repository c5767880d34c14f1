/*
 * Extends the connection wrapper with two pad references and a visibility query, backed by an
 * IJumperConnectionImplementation. Pads cross the boundary in both directions. Getters turn
 * implementation objects into managed Primitive wrappers, and setters pass a wrapper's
 * implementation down.
 */
using System;
using PCBDataModel.Interfaces.Primitive;
using Connobj_intf;
using BaseImplementation_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
	public class JumperConnection : Connection
	{

		#region public interface

		/// <summary>
		/// base(false, false) selects Connection's protected constructor, so no connection
		/// implementation is created before this class creates its own.
		/// </summary>
		public JumperConnection() : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation();
		}

		/// <summary>
		/// Seeds the jumper implementation from an existing data-model primitive rather than
		/// defaults.
		/// </summary>
		public JumperConnection(IPCBDM_Primitive aDMPrimitive) : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation(aDMPrimitive);
		}
		#endregion

		#region internal and private


		protected JumperConnection(bool dummy1, bool dummy2) : base(false, false)
		{}

		// For being able to create the class used in internal diagram constructors etc.
		internal static new JumperConnection CreateDefault()
		{
			return new JumperConnection(false, false);
		}


	#region accessors for properties

		/// <summary>
		/// GetManagedWrapper maps the implementation's pad object back to a managed Primitive
		/// wrapper; Pad2 takes the same path.
		/// </summary>
		private Melnotro.Pcb.DataModel.Wrappers.Primitive GetProperty_Pad1()
		{
			return BaseWrapper.GetManagedWrapper<Melnotro.Pcb.DataModel.Wrappers.Primitive>(Implementation.GetProperty_Pad1());
		}
		private Melnotro.Pcb.DataModel.Wrappers.Primitive GetProperty_Pad2()
		{
			return BaseWrapper.GetManagedWrapper<Melnotro.Pcb.DataModel.Wrappers.Primitive>(Implementation.GetProperty_Pad2());
		}
		/// <summary>
		/// A null pad reaches the implementation as null through the null-conditional instead of
		/// raising an exception in this wrapper.
		/// </summary>
		private void SetProperty_Pad1(Melnotro.Pcb.DataModel.Wrappers.Primitive aValue)
		{
			Implementation.SetProperty_Pad1(aValue?.Implementation);
		}
		private void SetProperty_Pad2(Melnotro.Pcb.DataModel.Wrappers.Primitive aValue)
		{
			Implementation.SetProperty_Pad2(aValue?.Implementation);
		}
	#endregion

		#region Implementation handling
		/// <summary>
		/// Inherited Connection members use Connection's Implementation cast. The object created
		/// here must therefore also be an IConnectionImplementation, or those casts throw
		/// InvalidCastException.
		/// </summary>
		protected override IBaseImplementation CreateImplementation()
		{
			implementation = NativeImplementationFactory.Instance.CreateJumperConnectionImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);
			return implementation;
		}
		
		// We need this to distinguish which qualifications are ours in case of multiple direct inheritance
		new internal IJumperConnectionImplementation Implementation => (IJumperConnectionImplementation)implementation;

		#endregion

		#region Methods

		/// <summary>
		/// Forwards the query; the wrapper keeps no visibility state of its own.
		/// </summary>
		public bool IsVisible()
		{
			return Implementation.IsVisible();
		}

		#endregion

		#region Properties
		public Melnotro.Pcb.DataModel.Wrappers.Primitive Pad1
		{
			get { return GetProperty_Pad1(); }
			set { SetProperty_Pad1(value); }
		}
		public Melnotro.Pcb.DataModel.Wrappers.Primitive Pad2
		{
			get { return GetProperty_Pad2(); }
			set { SetProperty_Pad2(value); }
		}
		#endregion

		#endregion
	}
}
