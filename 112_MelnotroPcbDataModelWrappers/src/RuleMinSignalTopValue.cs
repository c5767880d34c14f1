/*
 * Wraps a native rule that holds one double minimum. Construction creates the native
 * implementation through NativeImplementationFactory and initializes it, either empty or from a
 * data-model primitive. The Minimum property reads through GetState_Minimum and writes through
 * SetState_Minimum via the Implementation cast, with the value living only on the native side.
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
using Rule_MinSignalTopValue_intf;
using RT_PCB_NetTieComponent_intf;
using StagerPainterDataset_intf;
using StdTypesEnumerable_intf;
using NetImplBase_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class RuleMinSignalTopValue : Rule
    {
        /// <summary>
        /// The implementation has to exist before InitAfterCreation, because Implementation casts
        /// the field CreateImplementation assigns.
        /// </summary>
        public RuleMinSignalTopValue() : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation();
        }

        public RuleMinSignalTopValue(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation(aDMPrimitive);
        }

        /// <summary>
        /// Skips implementation creation, so Implementation returns null until the field is set.
        /// </summary>
        protected RuleMinSignalTopValue(bool dummy1, bool dummy2) : base(false, false)
        {
            // This constructor is needed for derived classes
        }

        /// <summary>
        /// Hides the inherited CreateDefault and returns an instance with no native implementation.
        /// </summary>
        internal static new RuleMinSignalTopValue CreateDefault()
        {
            return new RuleMinSignalTopValue(false, false);
        }
        #region Getters

        private double GetState_Minimum()
        {
            return Implementation.GetState_Minimum();
        }
        #endregion
        
        #region Setters
        private void SetState_Minimum(double aValue)
        {
            Implementation.SetState_Minimum(aValue);
        }
        #endregion

        /// <summary>
        /// The factory receives IntPtr.Zero. The result is stored in the inherited field,
        /// registered with this wrapper, and returned.
        /// </summary>
        protected override IBaseImplementation CreateImplementation()
        {
            IRuleMinSignalTopValueImplementation implementation = NativeImplementationFactory.Instance.CreateRuleMinSignalTopValueImplementation(IntPtr.Zero);
            this.implementation = implementation;
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        /// <summary>
        /// Each get and set is a direct native call, and the double is not validated here.
        /// </summary>
        public double Minimum
        {
            get
            {
                return GetState_Minimum();
            }
            set
            {
                SetState_Minimum(value);
            }
        }
        /// <summary>
        /// Casts the implementation field on each access. A null field yields null, and a different
        /// type throws InvalidCastException.
        /// </summary>
        internal IRuleMinSignalTopValueImplementation Implementation
        {
            get
            {
                return (IRuleMinSignalTopValueImplementation)implementation;
            }
        }    
    }
}
