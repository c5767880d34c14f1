/*
 * Wraps a native solder-mask sliver rule that stores an int minimum mask width. It also offers two
 * checks on primitive pairs for a given layer. Construction creates the implementation through
 * NativeImplementationFactory and initializes it. Every member then forwards through the
 * Implementation cast, and the primitive wrappers are unwrapped to their own implementations
 * before the native call.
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
using Rule_MinimumSolderMaskSliver_intf;
using RT_PCB_NetTieComponent_intf;
using StagerPainterDataset_intf;
using NetImplBase_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class MinimumSolderMaskSliverRule : Rule
    {
        /// <summary>
        /// CreateImplementation has to run before InitAfterCreation, because the Implementation
        /// cast reads the field it assigns, and a null field would throw.
        /// </summary>
        public MinimumSolderMaskSliverRule() : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation();
        }

        public MinimumSolderMaskSliverRule(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation(aDMPrimitive);
        }

        /// <summary>
        /// No native implementation is created on this path, so Implementation returns null until
        /// the field is set.
        /// </summary>
        protected MinimumSolderMaskSliverRule(bool dummy1, bool dummy2) : base(false, false)
        {
            // This constructor is needed for derived classes
        }

        /// <summary>
        /// Hides the base CreateDefault and builds the instance through the protected constructor,
        /// without a native implementation.
        /// </summary>
        internal static new MinimumSolderMaskSliverRule CreateDefault()
        {
            return new MinimumSolderMaskSliverRule(false, false);
        }
        #region Getters

        private int GetState_MinSolderMaskWidth()
        {
            return Implementation.GetState_MinSolderMaskWidth();
        }
        #endregion
        
        #region Setters
        private void SetState_MinSolderMaskWidth(int aValue)
        {
            Implementation.SetState_MinSolderMaskWidth(aValue);
        }
        #endregion

        /// <summary>
        /// Creates the native object with an IntPtr.Zero handle argument, keeps it in the inherited
        /// field, registers this wrapper on it, and returns it.
        /// </summary>
        protected override IBaseImplementation CreateImplementation()
        {
            IMinimumSolderMaskSliverRuleImplementation implementation = NativeImplementationFactory.Instance.CreateMinimumSolderMaskSliverRuleImplementation(IntPtr.Zero);
            this.implementation = implementation;
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        /// <summary>
        /// The null-conditional access passes null for a missing primitive instead of throwing in
        /// managed code. The bool decision is made natively.
        /// </summary>
        public bool NeedToCheckSolderSide(Primitive p1, Primitive p2, TV7_LayerWrapper aLayer)
        {
            return Implementation.NeedToCheckSolderSide(p1?.Implementation, p2?.Implementation, aLayer);
        }
        /// <summary>
        /// Both primitives are unwrapped the same way. The int result, the violating layer and the
        /// two violation points are all assigned by the native call through the out parameters.
        /// </summary>
        public int CheckMaskSliverBetweenPrims(Primitive p1, Primitive p2, TV7_LayerWrapper aLayer, out TV7_LayerWrapper aViolLayer, out TCoordPointWrapper aViolPt1, out TCoordPointWrapper aViolPt2)
        {
            return Implementation.CheckMaskSliverBetweenPrims(p1?.Implementation, p2?.Implementation, aLayer, out aViolLayer, out aViolPt1, out aViolPt2);
        }
        /// <summary>
        /// Get and set go straight to the native int, without a range check here.
        /// </summary>
        public int MinSolderMaskWidth
        {
            get
            {
                return GetState_MinSolderMaskWidth();
            }
            set
            {
                SetState_MinSolderMaskWidth(value);
            }
        }
        /// <summary>
        /// Casts the implementation field on every access. A null field gives null, and a different
        /// type throws InvalidCastException.
        /// </summary>
        internal IMinimumSolderMaskSliverRuleImplementation Implementation
        {
            get
            {
                return (IMinimumSolderMaskSliverRuleImplementation)implementation;
            }
        }    
    }
}
