/*
 * Managed wrapper around a factory-made violation getter. The constructor creates the
 * implementation, registers itself on it and initialises it with an optional container, after
 * which AddViolation hands violations over as their implementations.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using PCBDataModel.Interfaces;
using PCBDataModel.Interfaces.Primitive;
using Melnotro.Pcb.DataModel.Net.Common;
using Datalib1_intf.Melnotro.PcbDatalib;
using Datalib1_intf;
using Datalib2_intf;
using ConnectivityModel;
using pcb.datamodel;
using Pad_DX_intf;
using DashedLinePattern_intf;
using Thermal_intf;
using PCBDataLib;
using Datalib0_intf;
using PCBDataLib.PCB_Common.API;
using MelnotroComponent_intf;
using BaseImplementation_intf;
using ViolationReport_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class ViolationGetter : BaseWrapper
    {
        #region Constructors

        /// <summary>
        /// The container defaults to null, and InitAfterCreation then receives null; otherwise it
        /// gets the container's implementation rather than the wrapper.
        /// </summary>
        public ViolationGetter(Container container = null) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(container?.Implementation);
        }

        protected ViolationGetter(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        /// <summary>
        /// Returns an instance with no implementation created or initialised by this call.
        /// </summary>
        internal static ViolationGetter CreateDefault()
        {
            return new ViolationGetter(false, false);
        }
        #endregion


        protected override IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateViolationGetterImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);

            return implementation;
        }

        #region Methods

        /// <summary>
        /// A null violation forwards null. The wrapper keeps no list of its own, so added
        /// violations live only in the implementation.
        /// </summary>
        public void AddViolation(Violation violation)
        {
            Implementation.AddViolation(violation?.Implementation);
        }
        #endregion


        #region Implementation Type

        internal new IViolationGetterImplementation Implementation => (IViolationGetterImplementation)implementation;
        #endregion


    }
}
