/*
 * Wraps a native group-container object behind the Group API. Public constructors create the
 * native object, then initialise it; the protected constructor and CreateDefault skip both steps.
 */
using System;
using PCBDataModel.Interfaces.Primitive;
using PCBDataModel.Interfaces.SafeIntegerList;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Wrappers
{
	/// <summary>
	/// GroupContainer Object
	/// </summary>
	/// <remarks>This class is the public interface for the Melnotro PCB Editor's GroupContainer object.</remarks>
	public class GroupContainer : Group
	{
		/// <summary>
		/// Chains to Group's protected no-op constructor, so Group does not build its own
		/// implementation before this one.
		/// </summary>
		public GroupContainer() : base(false, false)
		{
			InvokeCreateImplementation();
			// Must follow creation, because Implementation casts the field that creation fills.
			Implementation.InitAfterCreation();
		}

		public GroupContainer(IPCBDM_Primitive aDMPrimitive) : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation(aDMPrimitive);
		}

		protected GroupContainer(bool dummy1, bool dummy2) : base(false, false)
		{
		}

		internal static GroupContainer CreateDefault()
		{
			return new GroupContainer(false, false);
		}

		//#############################################################################################
		// GroupContainer.

		protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
		{
			implementation = NativeImplementationFactory.Instance.CreateGroupContainerImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);
			return implementation;
		}

		/// <summary>
		/// Hides Group.Implementation: inherited Group methods keep their own cached cast, while
		/// this property recasts on every access.
		/// </summary>
		internal Datalib0_intf.IGroupContainerImplementation Implementation => (Datalib0_intf.IGroupContainerImplementation)implementation;

	}  // End of Class GroupContainer.
}
