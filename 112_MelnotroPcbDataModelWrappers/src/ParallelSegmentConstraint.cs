/*
 * Wraps a constraint with two integer settings, Gap and Limit, each read and written through a
 * private GetState_/SetState_ pair that forwards straight to the implementation object. A public
 * constructor has NativeImplementationFactory build the implementation, which is linked back to
 * this wrapper, and then initialises it with defaults or from a data-model primitive. The wrapper
 * keeps no values itself, so each property read reflects the implementation's current state.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Melnotro.Pcb.DataModel;
using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class ParallelSegmentConstraint : Melnotro.Pcb.DataModel.Wrappers.Rule
    {
        public ParallelSegmentConstraint() : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation();
        }

        public ParallelSegmentConstraint(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected ParallelSegmentConstraint(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        /// <summary>
        /// The 'new' modifier hides the base CreateDefault; the instance comes from the protected
        /// constructor, so this class calls neither InvokeCreateImplementation nor
        /// InitAfterCreation for it.
        /// </summary>
        internal static new Melnotro.Pcb.DataModel.Wrappers.ParallelSegmentConstraint CreateDefault()
        {
            return new Melnotro.Pcb.DataModel.Wrappers.ParallelSegmentConstraint(false, false);
        }

        int GetState_Gap()
        {
            return this.Implementation.GetState_Gap();
        }

        int GetState_Limit()
        {
            return this.Implementation.GetState_Limit();
        }

        void SetState_Gap(int aValue)
        {
            this.Implementation.SetState_Gap(aValue);
        }

        void SetState_Limit(int aValue)
        {
            this.Implementation.SetState_Limit(aValue);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            this.implementation = Melnotro.Pcb.DataModel.NativeImplementationFactory.Instance.CreateParallelSegmentConstraintImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return this.implementation;
        }

        public int Limit
        {
            get { return GetState_Limit(); }
            set { SetState_Limit(value); }
        }

        /// <summary>
        /// Gap and Limit are set independently; the wrapper neither compares them nor checks their
        /// range before passing them on.
        /// </summary>
        public int Gap
        {
            get { return GetState_Gap(); }
            set { SetState_Gap(value); }
        }

        internal Rule_ParallelSegment_intf.IParallelSegmentConstraintImplementation Implementation
        {
            get { return (Rule_ParallelSegment_intf.IParallelSegmentConstraintImplementation)(this.implementation); }
        }
    }
}
