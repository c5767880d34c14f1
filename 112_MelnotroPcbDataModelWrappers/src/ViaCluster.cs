/*
 * Wraps a via cluster, a kind of group, around a native implementation created through
 * NativeImplementationFactory with a zero handle and linked back to this wrapper. The public
 * constructors create the implementation and then initialise it with no arguments, for a board, or
 * from a data-model primitive. The remaining members forward calls such as resetting, marking
 * primitives used at a point, building from traces and listing unused via locations.
 */
using System;


namespace Melnotro.Pcb.DataModel.Wrappers
{
	public class ViaCluster : Group
	{
		public ViaCluster()
			: base(false, false)
		{
			this.InvokeCreateImplementation();

			this.Implementation.InitAfterCreation_IViaClusterImplementation();
		}

		/// <summary>
		/// A null board is forwarded as null instead of being dereferenced.
		/// </summary>
		public ViaCluster(Board aBoard)
			: base(false, false)
		{
			this.InvokeCreateImplementation();

			this.Implementation.InitAfterCreation_IViaClusterImplementation(aBoard == null ? null : aBoard.Implementation);
		}

		public ViaCluster(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
			: base(false, false)
		{
			this.InvokeCreateImplementation();

			this.Implementation.InitAfterCreation(aDMPrimitive);
		}

		/// <summary>
		/// Creates no implementation; used by CreateDefault.
		/// </summary>
		protected ViaCluster(bool dummy1, bool dummy2)
			: base(false, false)
		{
		}

		internal static ViaCluster CreateDefault()
		{
			return new ViaCluster(false, false);
		}

		private double GetProperty_PatternAngle()
		{
			return this.Implementation.GetProperty_PatternAngle();
		}


		private void SetProperty_PatternAngle(double aValue)
		{
			this.Implementation.SetProperty_PatternAngle(aValue);
		}

		

		protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
		{
			// Stored in the inherited field before SetManagedWrapper is called on it.
			this.implementation = NativeImplementationFactory.Instance.CreateViaClusterImplementation(System.IntPtr.Zero);
			this.implementation.SetManagedWrapper(this);

			return this.implementation;
		}
		

		public void Reset()
		{
			this.Implementation.Reset();
		}


		public void SetUsedFlagToPrimsAttachedToViaAt(bool flagValue, int ax, int ay)
		{
			this.Implementation.SetUsedFlagToPrimsAttachedToViaAt(flagValue, ax, ay);
		}


		/// <summary>
		/// Forwards to SetPrimUsed_IViaClusterImplementation, the via-cluster form of this call.
		/// </summary>
		public void SetPrimUsed(bool falgValue)
		{
			this.Implementation.SetPrimUsed_IViaClusterImplementation(falgValue);
		}


		public void SetFromTraces(ViaClusterObjDefs.ITraces aTraces, int ax, int ay)
		{
			this.Implementation.SetFromTraces(aTraces, ax, ay);
		}


		public PointArray_intf.IPointArray GetUnusedViaLoactions()
		{
			return this.Implementation.GetUnusedViaLoactions();
		}


		public void ReplicateForDebugDrawing()
		{
			this.Implementation.ReplicateForDebugDrawing();
		}

		/// <summary>
		/// Every read or write of the angle goes through the private accessor pair to the
		/// implementation.
		/// </summary>
		public double PatternAngle
		{
			get { return GetProperty_PatternAngle(); }
			set { SetProperty_PatternAngle( value ); }
		}

		internal ViaClusterObj_intf.IViaClusterImplementation Implementation
		{
			get
			{
				return (ViaClusterObj_intf.IViaClusterImplementation)(this.implementation);
			}
		}
	}
}
