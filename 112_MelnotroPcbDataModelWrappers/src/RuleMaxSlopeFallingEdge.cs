/*
 * Wraps a native rule that holds one double maximum slope. Construction creates the implementation
 * via NativeImplementationFactory and then initializes it, empty or from a data-model primitive.
 * The MaxSlope property reads and writes through the Implementation cast, and nothing is stored on
 * the managed side.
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
using Rule_MaxSlopeFallingEdge_intf;
using RT_PCB_NetTieComponent_intf;
using StagerPainterDataset_intf;
using StdTypesEnumerable_intf;
using NetImplBase_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class RuleMaxSlopeFallingEdge : Rule
    {
        /// <summary>
        /// The implementation is created before initialization, because InitAfterCreation goes
        /// through the Implementation cast of the field that CreateImplementation assigns.
        /// </summary>
        public RuleMaxSlopeFallingEdge() : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation();
        }

        public RuleMaxSlopeFallingEdge(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation(aDMPrimitive);
        }

        /// <summary>
        /// Leaves the implementation unset, so Implementation returns null until the field is
        /// assigned.
        /// </summary>
        protected RuleMaxSlopeFallingEdge(bool dummy1, bool dummy2) : base(false, false)
        {
            // This constructor is needed for derived classes
        }

        /// <summary>
        /// Hides the inherited member of the same name and returns an instance without a native
        /// implementation.
        /// </summary>
        internal static new RuleMaxSlopeFallingEdge CreateDefault()
        {
            return new RuleMaxSlopeFallingEdge(false, false);
        }
        #region Getters

        private double GetState_MaxSlope()
        {
            return Implementation.GetState_MaxSlope();
        }
        #endregion
        
        #region Setters
        private void SetState_MaxSlope(double aValue)
        {
            Implementation.SetState_MaxSlope(aValue);
        }
        #endregion

        /// <summary>
        /// Calls the factory with IntPtr.Zero, stores the result in the inherited field, registers
        /// this wrapper on it, and returns it.
        /// </summary>
        protected override IBaseImplementation CreateImplementation()
        {
            IRuleMaxSlopeFallingEdgeImplementation implementation = NativeImplementationFactory.Instance.CreateRuleMaxSlopeFallingEdgeImplementation(IntPtr.Zero);
            this.implementation = implementation;
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        /// <summary>
        /// Each get and set is a native call, and the slope value is passed through unchecked.
        /// </summary>
        public double MaxSlope
        {
            get
            {
                return GetState_MaxSlope();
            }
            set
            {
                SetState_MaxSlope(value);
            }
        }
        /// <summary>
        /// Casts the implementation field on each access. A null field yields null, and a wrong
        /// type throws InvalidCastException.
        /// </summary>
        internal IRuleMaxSlopeFallingEdgeImplementation Implementation
        {
            get
            {
                return (IRuleMaxSlopeFallingEdgeImplementation)implementation;
            }
        }    
    }
}
