/*
 * Adds nothing to T3DGroupData beyond constructors and its own native implementation. Calls
 * inherited from the group and base 3D data classes go through their own Implementation casts, so
 * the object from Create3DCompDataImplementation must also satisfy those interfaces.
 */
using System;
namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class T3DCompData : T3DGroupData
    {
        /// <summary>
        /// Chains to the protected do-nothing constructor of T3DGroupData, so only this class's
        /// implementation setup runs. The owner is unwrapped, with null passed as null.
        /// </summary>
        public T3DCompData(BaseWrapper aOwner)
            : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation((aOwner == null) ? null : (aOwner.Implementation));
        }

        public T3DCompData()
            : base(false, false)
        {
            this.InvokeCreateImplementation();
        }

        protected T3DCompData(bool dummy1, bool dummy2)
            : base(false, false)
        {
        }

        internal static T3DCompData CreateDefault()
        {
            return new T3DCompData(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            this.implementation = NativeImplementationFactory.Instance.Create3DCompDataImplementation(System.IntPtr.Zero);
            this.implementation.SetManagedWrapper(this);
            return this.implementation;
        }

        internal AdditionalPrimitive3DInformation_intf.I3DCompDataImplementation Implementation
        {
            get
            {
                return (AdditionalPrimitive3DInformation_intf.I3DCompDataImplementation)this.implementation;
            }
        }

    }
}
