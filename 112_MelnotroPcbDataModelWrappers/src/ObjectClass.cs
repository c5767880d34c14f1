/*
 * Wraps a native object-class object behind the ObjectClassBase API. Public constructors create
 * the native object, then initialise it empty, with a member kind, or from an existing data-model
 * primitive; the protected constructor and CreateDefault skip both steps.
 */
using System;
using PCBDataModel.Interfaces.Primitive;
using PCBDataModel.Interfaces.SafeStringList;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Wrappers
{
	/// <summary>
	/// ObjectClass Object
	/// </summary>
	/// <remarks>This class is the public interface for the Melnotro PCB Editor's ObjectClass object.</remarks>
	public class ObjectClass : ObjectClassBase
	{
		public ObjectClass() : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation_IObjectClassBaseImplementation();
		}

		/// <summary>
		/// The kind goes straight to the native initialiser; only this and the parameterless
		/// overload use the base-implementation initialiser.
		/// </summary>
		public ObjectClass(TClassMemberKind kind) : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation_IObjectClassBaseImplementation(kind);
		}

		public ObjectClass(IPCBDM_Primitive aDMPrimitive) : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation(aDMPrimitive);
		}

		/// <summary>
		/// Leaves the implementation field unassigned; CreateDefault relies on this to build an
		/// uninitialised wrapper.
		/// </summary>
		protected ObjectClass(bool dummy1, bool dummy2) : base(false, false)
		{
		}

		internal static ObjectClass CreateDefault()
		{
			return new ObjectClass(false, false);
		}

		//#############################################################################################
		// ObjectClass.

		protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
		{
			implementation = NativeImplementationFactory.Instance.CreateObjectClassImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);
			return implementation;
		}

		internal Datalib0_intf.IObjectClassImplementation Implementation => (Datalib0_intf.IObjectClassImplementation)implementation;

	}  // End of Class ObjectClass.
}
