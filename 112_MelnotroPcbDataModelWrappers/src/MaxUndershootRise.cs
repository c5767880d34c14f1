/*
 * Wraps a native rule with one double maximum. Construction creates the native implementation via
 * NativeImplementationFactory and then initializes it, optionally from a data-model primitive. The
 * Maximum property forwards reads to GetState_Maximum and writes to SetState_Maxismum through the
 * Implementation cast.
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
using StagerPainterDataset_intf;
using StdTypesEnumerable_intf;
using Rule_MaxUndershootRise_intf;
using NetImplBase_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class MaxUndershootRise : Rule
    {
        /// <summary>
        /// CreateImplementation must set the field before InitAfterCreation is called through
        /// Implementation. Otherwise the cast gives null and the call throws.
        /// </summary>
        public MaxUndershootRise() : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation();
        }

        public MaxUndershootRise(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation(aDMPrimitive);
        }

        /// <summary>
        /// Leaves the implementation unset, so Implementation returns null until the field is
        /// assigned.
        /// </summary>
        protected MaxUndershootRise(bool dummy1, bool dummy2) : base(false, false)
        {
            // This constructor is needed for derived classes
        }

        /// <summary>
        /// The new modifier hides the base member of the same name. The instance returned has no
        /// native implementation.
        /// </summary>
        internal static new MaxUndershootRise CreateDefault()
        {
            return new MaxUndershootRise(false, false);
        }

        #region Getters

        private double GetState_Maximum()
        {
            return Implementation.GetState_Maximum();
        }
        #endregion
        
        #region Setters
        private void SetState_Maxismum(double aValue)
        {
            Implementation.SetState_Maxismum(aValue);
        }
        #endregion

        /// <summary>
        /// The factory receives IntPtr.Zero. The new object is stored in the inherited field, told
        /// about this wrapper, and returned.
        /// </summary>
        protected override IBaseImplementation CreateImplementation()
        {
            IMaxUndershootRiseImplementation implementation = NativeImplementationFactory.Instance.CreateMaxUndershootRiseImplementation(IntPtr.Zero);
            this.implementation = implementation;
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        /// <summary>
        /// Each get and set is a native round trip, and the double is passed through unchecked.
        /// </summary>
        public double Maximum
        {
            get
            {
                return GetState_Maximum();
            }
            set
            {
                SetState_Maxismum(value);
            }
        }
        /// <summary>
        /// Casts the implementation field on every read. A null field yields null, and a mismatched
        /// type throws.
        /// </summary>
        internal IMaxUndershootRiseImplementation Implementation
        {
            get
            {
                return (IMaxUndershootRiseImplementation)implementation;
            }
        }    
    }
}
