using System;
using PCBDataModel.Interfaces.Primitive;
using PCBDataModel.Interfaces.SafeStringList;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Wrappers
{
	/// <summary>
	/// ObjectClassCluster Object
	/// </summary>
	/// <remarks>This class is the public interface for the Melnotro PCB Editor's ObjectClassCluster object.</remarks>
	public class ObjectClassCluster : ObjectClassBase, ObjectClassCluster._MemberClasses
	{
		/// <summary>
		/// Creates a cluster implementation through the override before initialising it with the
		/// base class defaults.
		/// </summary>
		public ObjectClassCluster() : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation_IObjectClassBaseImplementation();
		}

		public ObjectClassCluster(TClassMemberKind kind) : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation_IObjectClassBaseImplementation(kind);
		}

		public ObjectClassCluster(IPCBDM_Primitive aDMPrimitive) : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation(aDMPrimitive);
		}

		protected ObjectClassCluster(bool dummy1, bool dummy2) : base(false, false)
		{
		}

		//#############################################################################################
		// ObjectClassCluster.
		// GetState_MemberClasses

		internal static ObjectClassCluster CreateDefault()
		{
			return new ObjectClassCluster(false, false);
		}

		/// <summary>
		/// Get the Member classes of this cluster.
		/// </summary>
		private StringListContainer GetState_MemberClasses(TClassMemberKind aKind)
		{
			// Returns the managed wrapper for the native list of class names of the given kind.
			return BaseWrapper.GetManagedWrapper<StringListContainer>(Implementation.GetState_MemberClasses(aKind));
		}

		protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
		{
			implementation = NativeImplementationFactory.Instance.CreateObjectClassClusterImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);
			return implementation;
		}
		/// <summary>
		/// Add the name of an object to the Members classes of the cluster.
		/// </summary>
		public void AddMemberByName(TClassMemberKind aKind, string aName)
		{
			// Unlike the inherited AddMemberByName, this adds the name under a given member kind.
			Implementation.AddMemberByName_IObjectClassClusterImplementation(aKind, aName);
		}

		/// <summary>
		/// Returns this object through the interface so callers can write MemberClasses[kind] as an
		/// indexer.
		/// </summary>
		public _MemberClasses MemberClasses => this;

		/// <summary>
		/// Explicit implementation keeps the indexer off the cluster itself; it is reachable only
		/// through MemberClasses.
		/// </summary>
		StringListContainer _MemberClasses.this[TClassMemberKind aKind] => GetState_MemberClasses(aKind);

		internal Datalib0_intf.IObjectClassClusterImplementation Implementation => (Datalib0_intf.IObjectClassClusterImplementation)implementation;

		public interface _MemberClasses
		{
			StringListContainer this[TClassMemberKind aKind] { get; }
		}

	}  // End of Class ObjectClassCluster.
}
