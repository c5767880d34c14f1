/*
 * Presents a layer-pairs rule as a managed object backed by a native implementation from
 * NativeImplementationFactory. Constructors create and link the implementation first, then
 * initialise it empty or from a data-model primitive. The one property, EnforceLayerPairs, reads
 * and writes straight through to the implementation, with no copy kept here.
 */
#nullable disable
using System;
using System.Linq;
using PCBDataModel_Interfaces_Primitive = PCBDataModel.Interfaces.Primitive;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// .NET wrapper for C++ LayerPairsRule
    /// </summary>
    public class LayerPairsRule : Rule
    {
        #region constructors of LayerPairsRule
        public LayerPairsRule() : base(false,false)
        {
            // Creation has to precede InitAfterCreation, since Implementation reads the field that
            // CreateImplementation fills.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        public LayerPairsRule(PCBDataModel_Interfaces_Primitive.IPCBDM_Primitive aDMPrimitive) : base(false,false)  // instantiate a master specific to DM primitive, NOT native PCB!
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        // called by CreateDefault for this master because C++ ctor must be called from here
        protected LayerPairsRule( bool dummy1, bool dummy2) : base(false,false)
        {
        }

        /// <summary>
        /// Returns a wrapper built without creating or initialising an implementation; new hides
        /// the base factory method so the result is typed as LayerPairsRule.
        /// </summary>
        internal static new LayerPairsRule CreateDefault() //AD17
        {
            return new LayerPairsRule( false, false);
        }

        private bool GetState_EnforceLayerPairs()
        {
            return Implementation.GetState_EnforceLayerPairs();
        }

        private void SetState_EnforceLayerPairs(bool aValue)
        {
            Implementation.SetState_EnforceLayerPairs(aValue);
        }

        #endregion // end block for constructors


        #region CreateImplementation for LayerPairsRule

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateLayerPairsRuleImplementation(IntPtr.Zero);
            // Ties the implementation back to this wrapper before it is returned.
            implementation.SetManagedWrapper(this);

            return implementation;
        }
        #endregion // LayerPairsRule


        #region All properties and methods from the implementation
        public bool EnforceLayerPairs
        {
            get
            {
                return GetState_EnforceLayerPairs();
            }
            set
            {
                SetState_EnforceLayerPairs(value);
            }
        }

        /// <summary>
        /// Recast on each access; null passes through as null, any other implementation type throws
        /// InvalidCastException.
        /// </summary>
        internal new Rule_LayerPairs_intf.ILayerPairsRuleImplementation Implementation => (Rule_LayerPairs_intf.ILayerPairsRuleImplementation)implementation;
        #endregion


    } // LayerPairsRule class end
}
#nullable restore
