/*
 * Wraps a native rule that holds a single double maximum. The constructors create the
 * implementation via NativeImplementationFactory and then initialize it, empty or from a
 * data-model primitive. The Maximum property reads through GetState_Maximum and writes through
 * SetState_Maximum via the Implementation cast, with the native side holding the value.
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
using RuleAPI;
using Rule_MaxSignalBaseValue_intf;
using RT_PCB_NetTieComponent_intf;
using StagerPainterDataset_intf;
using StdTypesEnumerable_intf;
using NetImplBase_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class RuleMaxSignalBaseValue : Rule
    {
        /// <summary>
        /// InvokeCreateImplementation comes first, because Implementation is null until
        /// CreateImplementation assigns the field, and InitAfterCreation is called through it.
        /// </summary>
        public RuleMaxSignalBaseValue() : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation();
        }

        public RuleMaxSignalBaseValue(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation(aDMPrimitive);
        }

        /// <summary>
        /// Creates no native implementation, so Implementation returns null until the field is
        /// assigned.
        /// </summary>
        protected RuleMaxSignalBaseValue(bool dummy1, bool dummy2) : base(false, false)
        {
            // This constructor is needed for derived classes
        }

        /// <summary>
        /// The new modifier hides the inherited CreateDefault. The result has no native
        /// implementation.
        /// </summary>
        internal static new RuleMaxSignalBaseValue CreateDefault()
        {
            return new RuleMaxSignalBaseValue(false, false);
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
        /// The factory gets IntPtr.Zero. The returned object is stored in the inherited field,
        /// registered with this wrapper, and returned.
        /// </summary>
        protected override IBaseImplementation CreateImplementation()
        {
            IRuleMaxSignalBaseValueImplementation implementation = NativeImplementationFactory.Instance.CreateRuleMaxSignalBaseValueImplementation(IntPtr.Zero);
            this.implementation = implementation;
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        /// <summary>
        /// Both accessors are direct native calls, and the double is neither cached nor validated
        /// here.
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
        /// Casts the shared implementation field on each read, which yields null when it was never
        /// set.
        /// </summary>
        internal IRuleMaxSignalBaseValueImplementation Implementation
        {
            get
            {
                return (IRuleMaxSignalBaseValueImplementation)implementation;
            }
        }    
    }
}
