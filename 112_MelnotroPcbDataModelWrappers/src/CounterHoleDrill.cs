/*
 * Wraps a native counter-hole drill implementation in a managed class that extends DrillLayerPair;
 * every property and method forwards to the object returned by Implementation. Each public
 * constructor calls InvokeCreateImplementation first and only then one InitAfterCreation variant,
 * because Implementation just casts the implementation field that CreateImplementation assigns.
 * CreateImplementation, overridden here, asks NativeImplementationFactory for a counter-hole
 * implementation, stores it and links it back to this wrapper. Members inherited from
 * DrillLayerPair cast that same field to IDrillLayerPairImplementation, so the counter-hole object
 * must also implement that interface for them to work.
 */
using System;
using RT_PCB;
using LayerObj_intf;
using BaseImplementation_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class CounterHoleDrill : DrillLayerPair
    {
        /// <summary>Create wrapper class instance with parameters</summary>
        public CounterHoleDrill(Primitive aBoard)
            : base(false, false)
        {
            // Chaining to base(false, false) picks DrillLayerPair's protected constructor, whose
            // body is empty, so DrillLayerPair itself neither creates nor initializes an
            // implementation before this one is made.
            InvokeCreateImplementation();
            // A null board reaches the implementation as null instead of throwing here; this
            // initializer receives only the board.
            Implementation.InitAfterCreation_ICounterHoleDrillImplementation(aBoard?.Implementation);
        }

        /// <summary>Create wrapper class instance with parameters</summary>
        public CounterHoleDrill(Primitive aBoard, TV7_LayerWrapper aLayer1, TV7_LayerWrapper aLayer2)
            : base(false, false)
        {
            InvokeCreateImplementation();
            // This overload uses the drill-layer-pair initializer with the board and both layers,
            // and makes no counter-hole-specific initialization call.
            Implementation.InitAfterCreation_IDrillLayerPairImplementation(aBoard?.Implementation, aLayer1, aLayer2);
        }

        /// <summary>Default constructor for CounterHoleDrill</summary>
        public CounterHoleDrill()
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Creates the wrapper without calling InvokeCreateImplementation or any initializer; both
        /// flags are ignored.
        /// </summary>
        protected CounterHoleDrill(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static CounterHoleDrill CreateDefault()
        {
            // Because it goes through the protected constructor, the returned wrapper has had no
            // implementation created or initialized by this class.
            return new CounterHoleDrill(false, false);
        }

        /// <summary>Getter for CounterHoleDrill.DMCounterHoleDrill property</summary>
        private PCBDataModel.Interfaces.LayerObj.IPCBDM_CounterHoleDrill GetDMCounterHoleDrill()
        {
            return Implementation.GetDMCounterHoleDrill();
        }

        /// <summary>Getter for CounterHoleDrill.Params property</summary>
        private IPCB_CounterHoleParams GetProperty_Params()
        {
            return Implementation.GetProperty_Params();
        }

        /// <summary>Getter for CounterHoleDrill.UseCount property</summary>
        private int GetProperty_UseCount()
        {
            return Implementation.GetProperty_UseCount();
        }

        /// <summary>Getter for CounterHoleDrill.DMCounterHoleDrill property</summary>
        public PCBDataModel.Interfaces.LayerObj.IPCBDM_CounterHoleDrill DMCounterHoleDrill
        {
            get { return GetDMCounterHoleDrill(); }
        }

        /// <summary>Getter for CounterHoleDrill.Params property</summary>
        public IPCB_CounterHoleParams Params
        {
            get { return GetProperty_Params(); }
        }

        /// <summary>Getter for CounterHoleDrill.UseCount property</summary>
        public int UseCount
        {
            get { return GetProperty_UseCount(); }
        }

        protected override IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateCounterHoleDrillImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);

            return implementation;
        }

        /// <summary>
        /// Hides DrillLayerPair.Implementation with a cast to the counter-hole interface. A null
        /// field yields null, and the next member call throws NullReferenceException. A field of
        /// another type makes the cast throw InvalidCastException.
        /// </summary>
        internal ICounterHoleDrillImplementation Implementation
        {
            get { return (ICounterHoleDrillImplementation)implementation; }
        }

        /// <summary>Method for CounterHoleDrill.IsEqual</summary>
        public bool IsEqual(CounterHoleDrill aOther)
        {
            // A null aOther is forwarded as null instead of throwing here.
            return Implementation.IsEqual(aOther?.Implementation);
        }

        /// <summary>Method for CounterHoleDrill.IsEqual_Params</summary>
        public bool IsEqual(TCounterHoleDirection aDirection, int aDepth, int aDiameter, double aAngle)
        {
            // Compares against loose values, so no second CounterHoleDrill has to be built for the
            // test.
            return Implementation.IsEqual(aDirection, aDepth, aDiameter, aAngle);
        }

        /// <summary>Method for CounterHoleDrill.IncUseCount</summary>
        public int IncUseCount()
        {
            return Implementation.IncUseCount();
        }

        /// <summary>Method for CounterHoleDrill.DecUseCount</summary>
        public int DecUseCount()
        {
            return Implementation.DecUseCount();
        }

        /// <summary>Method for CounterHoleDrill.UpdateLayerPair</summary>
        public void UpdateLayerPair()
        {
            Implementation.UpdateLayerPair();
        }
    }
}
