/*
 * Wraps a native single-layer pad as a Pad subclass and adds one link, MultiLayerPad, to a
 * multi-layer pad. Its implementation is created by the factory and paired with this wrapper, then
 * initialised empty or from a data-model primitive.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    using System;
    using xPCBTypes;
    using BrokenNetAnalyzer.Primitives_intf;
    using DataModel_intf;
    using PCBDataModel.Interfaces.Primitive;

    public class SingleLayerPad : Pad
    {
        public SingleLayerPad() : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();        
        }

        public SingleLayerPad(IPCBDM_Primitive aDMPrimitive ) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);       
        }

        /// <summary>
        /// Creates nothing; SingleLayerPadConnectedToInternalPlane chains here so that only its own
        /// implementation gets created.
        /// </summary>
        protected SingleLayerPad(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static SingleLayerPad CreateDefault()
        {
            return new SingleLayerPad(false, false);
        }

        private Pad GetProperty_MultiLayerPad()
        {
            return BaseWrapper.GetManagedWrapper<Pad>(Implementation.GetProperty_MultiLayerPad());
        }
        /// <summary>
        /// A null Pad is forwarded as null; a non-null one is reduced to its Implementation.
        /// </summary>
        private void SetProperty_MultiLayerPad(Pad aValue)
        {
            Implementation.SetProperty_MultiLayerPad(aValue?.Implementation);
        }
        public Pad MultiLayerPad
        {
            get
            {
                return GetProperty_MultiLayerPad();
            }
            set
            {
                SetProperty_MultiLayerPad(value);
            }
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateSingleLayerPadImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        /// <summary>
        /// Hidden by a same-named property in SingleLayerPadConnectedToInternalPlane, but
        /// MultiLayerPad above still casts through this one.
        /// </summary>
        internal ISingleLayerPadImplementation Implementation
        {
            get
            {
                return (ISingleLayerPadImplementation)implementation;
            }
        }
    }

}
