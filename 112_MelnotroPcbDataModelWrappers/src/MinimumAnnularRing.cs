/*
 * Wraps a native annular-ring rule that stores an int minimum and can check a pad on a given
 * layer. Construction creates the native implementation through NativeImplementationFactory and
 * initializes it. Minimum and CheckPadAnnularRingOnLayer both forward through the Implementation
 * cast, with no state kept on the managed side.
 */
using System;
using PCB3;
using RT_PCB;
using NativeWrapper_intf;
using NativeImplementation;
using NativeImplementationFactory_intf;
using RuleAPI;
using IRef;
using CoreLibraryWrapper;
using CoreWrapper;
using PCBDataModel.Interfaces.Primitive;
using StdTypesEnumerable_intf;
using Design3;
using Cursor3;
using BaseImplementation_intf;
using Rule_MinimumAnnularRing_intf;
using RT_PCB_NetTieComponent_intf;
using StagerPainterDataset_intf;
using NetImplBase_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class MinimumAnnularRing : Rule
    {
        /// <summary>
        /// The implementation must exist first, because InitAfterCreation is reached through
        /// Implementation, which casts the field CreateImplementation sets.
        /// </summary>
        public MinimumAnnularRing() : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation();
        }

        public MinimumAnnularRing(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation(aDMPrimitive);
        }

        /// <summary>
        /// Creates no native implementation, so Implementation is null until the field is assigned.
        /// </summary>
        protected MinimumAnnularRing(bool dummy1, bool dummy2) : base(false, false)
        {
            // This constructor is needed for derived classes
        }

        /// <summary>
        /// Hides the inherited CreateDefault and returns an instance without a native
        /// implementation.
        /// </summary>
        internal static new MinimumAnnularRing CreateDefault()
        {
            return new MinimumAnnularRing(false, false);
        }
        #region Getters

        private int GetState_Minimum()
        {
            return Implementation.GetState_Minimum();
        }
        #endregion
        
        #region Setters
        private void SetState_Minimum(int aValue)
        {
            Implementation.SetState_Minimum(aValue);
        }
        #endregion

        /// <summary>
        /// The factory is called with IntPtr.Zero. The result is stored in the inherited field,
        /// registered with this wrapper, and returned.
        /// </summary>
        protected override IBaseImplementation CreateImplementation()
        {
            IMinimumAnnularRingImplementation implementation = NativeImplementationFactory.Instance.CreateMinimumAnnularRingImplementation(IntPtr.Zero);
            this.implementation = implementation;
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        /// <summary>
        /// pad?.Implementation hands null to the native check when pad is null, instead of throwing
        /// here. The int result, both points and aMissingPad all come from the native call.
        /// </summary>
        public int CheckPadAnnularRingOnLayer(Pad pad, TV7_LayerWrapper l, out TCoordPointWrapper p1Out, out TCoordPointWrapper p2Out, out bool aMissingPad)
        {
            return Implementation.CheckPadAnnularRingOnLayer(pad?.Implementation, l, out p1Out, out p2Out, out aMissingPad);
        }
        /// <summary>
        /// Reads and writes the int minimum directly on the native side, with no validation here.
        /// </summary>
        public int Minimum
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
        /// Casts the shared implementation field on each access. A null field yields null.
        /// </summary>
        internal IMinimumAnnularRingImplementation Implementation
        {
            get
            {
                return (IMinimumAnnularRingImplementation)implementation;
            }
        }    
    }
}
