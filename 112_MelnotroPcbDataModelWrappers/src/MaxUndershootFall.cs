/*
 * Wraps a native rule that stores one double maximum. The constructors create the native
 * implementation through NativeImplementationFactory and initialize it. The Maximum property reads
 * through GetState_Maximum and writes through SetState_Maxismum via the Implementation cast, so
 * the native side holds the only copy of the value.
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
using Rule_MaxUndershootFall_intf;
using NetImplBase_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class MaxUndershootFall : Rule
    {
        /// <summary>
        /// Order matters here: InitAfterCreation is reached through Implementation, which is null
        /// until CreateImplementation has assigned the field.
        /// </summary>
        public MaxUndershootFall() : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation();
        }

        public MaxUndershootFall(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation(aDMPrimitive);
        }

        /// <summary>
        /// Creates no native implementation, so Implementation stays null on this path.
        /// </summary>
        protected MaxUndershootFall(bool dummy1, bool dummy2) : base(false, false)
        {
            // This constructor is needed for derived classes
        }

        /// <summary>
        /// Hides the inherited CreateDefault and builds the instance through the protected
        /// constructor without a native implementation.
        /// </summary>
        internal static new MaxUndershootFall CreateDefault()
        {
            return new MaxUndershootFall(false, false);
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
        /// Creates the native object with an IntPtr.Zero handle argument, assigns the inherited
        /// field, registers this wrapper on it, and returns the same object.
        /// </summary>
        protected override IBaseImplementation CreateImplementation()
        {
            IMaxUndershootFallImplementation implementation = NativeImplementationFactory.Instance.CreateMaxUndershootFallImplementation(IntPtr.Zero);
            this.implementation = implementation;
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        /// <summary>
        /// Both accessors are direct native calls, and no validation or caching happens on the
        /// managed side.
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
        /// Casts the shared implementation field on each access, which returns null if nothing has
        /// been assigned.
        /// </summary>
        internal IMaxUndershootFallImplementation Implementation
        {
            get
            {
                return (IMaxUndershootFallImplementation)implementation;
            }
        }    
    }
}
