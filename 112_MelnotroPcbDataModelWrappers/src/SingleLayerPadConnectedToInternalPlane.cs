/*
 * Wraps a native single-layer pad connected to an internal plane, adding no members beyond
 * construction and the implementation cast. It chains to SingleLayerPad's protected constructor,
 * so only the implementation from its own CreateImplementation override is created and
 * initialised.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    using System;
    using xPCBTypes;
    using BrokenNetAnalyzer.Primitives_intf;
    using DataModel_intf;
    using PCBDataModel.Interfaces.Primitive;
    using RT_PCB;

    public class SingleLayerPadConnectedToInternalPlane : SingleLayerPad
    {
        public SingleLayerPadConnectedToInternalPlane() : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();        
        }

        public SingleLayerPadConnectedToInternalPlane(IPCBDM_Primitive aDMPrimitive ) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);       
        }

        protected SingleLayerPadConnectedToInternalPlane(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static SingleLayerPadConnectedToInternalPlane CreateDefault()
        {
            return new SingleLayerPadConnectedToInternalPlane(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateSingleLayerPadConnectedToInternalPlaneImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        /// <summary>
        /// The inherited MultiLayerPad casts the same field to ISingleLayerPadImplementation, so
        /// the object the factory returns here has to satisfy both interfaces for those members to
        /// work.
        /// </summary>
        internal ISingleLayerPadConnectedToInternalPlaneImplementation Implementation
        {
            get
            {
                return (ISingleLayerPadConnectedToInternalPlaneImplementation)implementation;
            }
        }
    }

}
