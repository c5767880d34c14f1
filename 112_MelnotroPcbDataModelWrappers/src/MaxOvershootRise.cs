/*
 * Wraps a native rule that holds a single double maximum. Construction creates the implementation
 * through NativeImplementationFactory and then initializes it, either empty or from a data-model
 * primitive. The Maximum property then reads and writes through the Implementation cast, with
 * nothing stored on the managed side.
 */
using PCBDataModel.Interfaces.Primitive;
using Cursor3;
using Design3;
using PCB3;
using System;
using BaseImplementation_intf;
using CoreWrapper;
using IRef;
using NativeImplementation;
using NativeImplementationFactory_intf;
using RT_PCB;
using RT_PCB_NetTieComponent_intf;
using RuleAPI;
using Rule_MaxOvershootRise_intf;
using StagerPainterDataset_intf;
using StdTypesEnumerable_intf;
using NetImplBase_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class MaxOvershootRise : Rule
    {
        /// <summary>
        /// The implementation is created before InitAfterCreation, because Implementation casts the
        /// field CreateImplementation assigns, and a null field would make the call throw.
        /// </summary>
        public MaxOvershootRise() : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation();
        }

        public MaxOvershootRise(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation(aDMPrimitive);
        }

        /// <summary>
        /// Skips implementation creation, so Implementation returns null until the field is set.
        /// </summary>
        protected MaxOvershootRise(bool dummy1, bool dummy2) : base(false, false)
        {
            // This constructor is needed for derived classes
        }

        /// <summary>
        /// The new modifier hides the base CreateDefault. The instance it returns has no native
        /// implementation.
        /// </summary>
        internal static new MaxOvershootRise CreateDefault()
        {
            return new MaxOvershootRise(false, false);
        }

        #region Getters

        private double GetState_Maximum()
        {
            return Implementation.GetState_Maximum();
        }
        #endregion
        
        #region Setters
        private void SetState_Maximum(double aValue)
        {
            Implementation.SetState_Maximum(aValue);
        }
        #endregion

        /// <summary>
        /// The factory is called with IntPtr.Zero. The result is kept in the inherited field, given
        /// this wrapper through SetManagedWrapper, and returned.
        /// </summary>
        protected override IBaseImplementation CreateImplementation()
        {
            IMaxOvershootRiseImplementation implementation = NativeImplementationFactory.Instance.CreateMaxOvershootRiseImplementation(IntPtr.Zero);
            this.implementation = implementation;
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        /// <summary>
        /// Get and set each go straight to the native state, with no range check on the double.
        /// </summary>
        public double Maximum
        {
            get
            {
                return GetState_Maximum();
            }
            set
            {
                SetState_Maximum(value);
            }
        }
        /// <summary>
        /// Casts the implementation field each time it is read. A null field gives null, and a
        /// wrong type throws InvalidCastException.
        /// </summary>
        internal IMaxOvershootRiseImplementation Implementation
        {
            get
            {
                return (IMaxOvershootRiseImplementation)implementation;
            }
        }    
    }
}
