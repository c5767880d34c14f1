/*
 * Wraps a native rule that holds a single double maximum. Construction creates the native
 * implementation through NativeImplementationFactory and then initializes it. The Maximum property
 * reads through GetState_Maximum and writes through SetState_Maxismum, both reached via the
 * Implementation cast, and no value is kept on the managed side.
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
using Rule_MaxOvershootFall_intf;
using RT_PCB_NetTieComponent_intf;
using StagerPainterDataset_intf;
using StdTypesEnumerable_intf;
using NetImplBase_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class MaxOvershootFall : Rule
    {
        /// <summary>
        /// CreateImplementation must run first, because Implementation casts the field it sets.
        /// Calling InitAfterCreation on a null field would throw.
        /// </summary>
        public MaxOvershootFall() : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation();
        }

        public MaxOvershootFall(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation(aDMPrimitive);
        }

        /// <summary>
        /// No implementation is created here, so Implementation stays null until the field is
        /// assigned.
        /// </summary>
        protected MaxOvershootFall(bool dummy1, bool dummy2) : base(false, false)
        {
            // This constructor is needed for derived classes
        }

        /// <summary>
        /// Hides the inherited CreateDefault and returns an instance with no native implementation.
        /// </summary>
        internal static new MaxOvershootFall CreateDefault()
        {
            return new MaxOvershootFall(false, false);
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
        /// Creates the native implementation with an IntPtr.Zero handle argument, stores it in the
        /// inherited field, and registers this wrapper on it before returning it.
        /// </summary>
        protected override IBaseImplementation CreateImplementation()
        {
            IMaxOvershootFallImplementation implementation = NativeImplementationFactory.Instance.CreateMaxOvershootFallImplementation(IntPtr.Zero);
            this.implementation = implementation;
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        /// <summary>
        /// Each read and write is a native call, and the value is not validated or cached here.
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
        /// Casts the shared implementation field on every access. A null field yields null.
        /// </summary>
        internal IMaxOvershootFallImplementation Implementation
        {
            get
            {
                return (IMaxOvershootFallImplementation)implementation;
            }
        }    
    }
}
