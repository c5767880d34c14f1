/*
 * Exposes a native printed-electronics helper for a board. It pairs two primitives into an upper
 * and a lower one for checking, answers questions about electrical and dielectric layers,
 * clearances and via sizes, and manages per-thread instances. Primitives go in as their
 * implementations and come back as Primitive wrappers, while layer sets and the layer list are
 * returned unwrapped.
 */
using PCBDataModel.Interfaces.Primitive;
using BaseImplementation_intf;
using PrintedElectronics.Classes_intf;
using Datalib0_intf;
using RT_BaseGlobal_Interfaces;
using RT_Container;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class PrintedElectronicsPrimitives : BaseWrapper
    {
        /// <summary>
        /// Initialises the native helper with the board's implementation, or with null if no board
        /// is given; the parameterless constructor leaves it uninitialised.
        /// </summary>
        public PrintedElectronicsPrimitives(Primitive aBoard): base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aBoard?.Implementation);
            return;
        }

        public PrintedElectronicsPrimitives(): base(false, false)
        {
            InvokeCreateImplementation();
            return;
        }

        protected PrintedElectronicsPrimitives(bool dummy1, bool dummy2): base(false, false)
        {
            return;
        }

        internal static PrintedElectronicsPrimitives CreateDefault()
        {
            return new PrintedElectronicsPrimitives(false, false);
        }

        private int GetProperty_ArcApproximation()
        {
            return Implementation.GetProperty_ArcApproximation();
        }

        protected override IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreatePrintedElectronicsPrimitivesImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        /// <summary>
        /// Inputs are unwrapped null-safely and the native call fills two implementation out
        /// values. Both are mapped to Primitive wrappers before the bool is returned, and the out
        /// parameters are assigned whether the result is true or false.
        /// </summary>
        public bool ProducePrimitiveToCheck(Primitive aPrimitive1, Primitive aPrimitive2, out Primitive aUpperPrimitive, out Primitive aLowerPrimitive)
        {
            IPrimitiveImplementation intf_aUpperPrimitive;
            IPrimitiveImplementation intf_aLowerPrimitive;

            bool _l__result = Implementation.ProducePrimitiveToCheck(aPrimitive1?.Implementation, aPrimitive2?.Implementation, out intf_aUpperPrimitive, out intf_aLowerPrimitive);
            aUpperPrimitive = BaseWrapper.GetManagedWrapper<Primitive>(intf_aUpperPrimitive);

            aLowerPrimitive = BaseWrapper.GetManagedWrapper<Primitive>(intf_aLowerPrimitive);

            return _l__result;
        }

        /// <summary>
        /// Same unwrap, call and rewrap sequence as ProducePrimitiveToCheck, run against the native
        /// routine for the top layer in a group.
        /// </summary>
        public bool ProducePrimitiveToCheckOnTopLayerInGroup(Primitive aPrimitive1, Primitive aPrimitive2, out Primitive aUpperPrimitive, out Primitive aLowerPrimitive)
        {
            IPrimitiveImplementation intf_aUpperPrimitive;
            IPrimitiveImplementation intf_aLowerPrimitive;

            bool _l__result = Implementation.ProducePrimitiveToCheckOnTopLayerInGroup(aPrimitive1?.Implementation, aPrimitive2?.Implementation, out intf_aUpperPrimitive, out intf_aLowerPrimitive);
            aUpperPrimitive = BaseWrapper.GetManagedWrapper<Primitive>(intf_aUpperPrimitive);

            aLowerPrimitive = BaseWrapper.GetManagedWrapper<Primitive>(intf_aLowerPrimitive);

            return _l__result;
        }

        /// <summary>
        /// Also follows the unwrap, call and rewrap sequence. Callers should check the bool before
        /// relying on the out primitives, because their content on a false result is up to native
        /// code.
        /// </summary>
        public bool CheckExistsPrimitiveshapes(Primitive aPrimitive1, Primitive aPrimitive2, out Primitive aUpperPrimitive, out Primitive aLowerPrimitive)
        {
            IPrimitiveImplementation intf_aUpperPrimitive;
            IPrimitiveImplementation intf_aLowerPrimitive;

            bool _l__result = Implementation.CheckExistsPrimitiveshapes(aPrimitive1?.Implementation, aPrimitive2?.Implementation, out intf_aUpperPrimitive, out intf_aLowerPrimitive);
            aUpperPrimitive = BaseWrapper.GetManagedWrapper<Primitive>(intf_aUpperPrimitive);

            aLowerPrimitive = BaseWrapper.GetManagedWrapper<Primitive>(intf_aLowerPrimitive);

            return _l__result;
        }

        public bool IsDielectric(TV7_LayerWrapper aLayer)
        {
            return Implementation.IsDielectric(aLayer);
        }

        public void Clear()
        {
            Implementation.Clear();
        }

        public void RemovePrimitive(Primitive aPrimitive)
        {
            Implementation.RemovePrimitive(aPrimitive?.Implementation);
        }

        public IPCB_LayerSet GetElectricalLayers()
        {
            return Implementation.GetElectricalLayers();
        }

        public IPCB_LayerSet GetDielectricalLayers()
        {
            return Implementation.GetDielectricalLayers();
        }

        /// <summary>
        /// The lower dielectric comes back as a single LayerObject wrapper, whereas
        /// GetDielectricBetweenTwoLayers returns a native layer set.
        /// </summary>
        public LayerObject GetLowerDielectricBetweenTwoLayers(TV7_LayerWrapper aUpperLayer, TV7_LayerWrapper aLowerLayer)
        {
            return BaseWrapper.GetManagedWrapper<LayerObject>(Implementation.GetLowerDielectricBetweenTwoLayers(aUpperLayer, aLowerLayer));
        }

        public IPCB_LayerSet GetDielectricBetweenTwoLayers(TV7_LayerWrapper aUpperLayer, TV7_LayerWrapper aLowerLayer)
        {
            return Implementation.GetDielectricBetweenTwoLayers(aUpperLayer, aLowerLayer);
        }

        public int GetMaxClearance()
        {
            return Implementation.GetMaxClearance();
        }

        /// <summary>
        /// The primitive is unwrapped null-safely before the native lookup.
        /// </summary>
        public int GetMaxViaSizeOnElectricalLayers(Primitive aPrimitive)
        {
            return Implementation.GetMaxViaSizeOnElectricalLayers(aPrimitive?.Implementation);
        }

        /// <summary>
        /// Returns the native list as an untyped object, with no conversion.
        /// </summary>
        public object GetElectricalLayersList()
        {
            return Implementation.GetElectricalLayersList();
        }

        /// <summary>
        /// Creating and removing the per-thread instance are separate calls that are not paired
        /// here, so a thread that creates one must call RemoveInstanceForCurrentThread itself.
        /// </summary>
        public void CreateInstanceForCurrentThread()
        {
            Implementation.CreateInstanceForCurrentThread();
        }

        public void RemoveInstanceForCurrentThread()
        {
            Implementation.RemoveInstanceForCurrentThread();
        }

        /// <summary>
        /// Read-only; each read goes to the native object through GetProperty_ArcApproximation.
        /// </summary>
        public int ArcApproximation
        {
            get { return GetProperty_ArcApproximation(); }
        }

        /// <summary>
        /// A null field yields null, and a field of another implementation type throws
        /// InvalidCastException.
        /// </summary>
        internal IPrintedElectronicsPrimitivesImplementation Implementation
        {
            get { return (IPrintedElectronicsPrimitivesImplementation)implementation; }
        }
    }
}
