/*
 * Wraps a native drill-layer-pair implementation. Every constructor, property and method forwards
 * to the IDrillLayerPairImplementation returned by Implementation, which casts the implementation
 * field assigned in CreateImplementation. Public properties pass through private GetProperty_ and
 * SetProperty_ helpers, so each value has one place where the implementation is called. Results
 * that are implementation objects, such as OwnerBoard, StartLayer, StopLayer and SubStacks, are
 * turned into managed wrappers with BaseWrapper.GetManagedWrapper, while layers, enums, flags and
 * strings pass through unchanged. The class declares no fields, so every read goes back to the
 * implementation, and wrapper arguments are unwrapped with ?. so a null reaches the implementation
 * as null.
 */
using System;
using RT_PCB;
using RT_ParameterList;
using LayerObj_intf;
using BaseImplementation_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class DrillLayerPair : PCBDataModelWrapper
    {
        /// <summary>Create wrapper class instance with parameters</summary>
        public DrillLayerPair(Primitive aBoard)
            : base(false, false)
        {
            // Order matters: InvokeCreateImplementation has to run before Implementation is read,
            // since the getter only casts the field that CreateImplementation fills.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IDrillLayerPairImplementation(aBoard?.Implementation);
        }

        /// <summary>Create wrapper class instance with parameters</summary>
        public DrillLayerPair(Primitive aBoard, TV7_LayerWrapper aLayer1, TV7_LayerWrapper aLayer2)
            : base(false, false)
        {
            InvokeCreateImplementation();
            // The two layers are forwarded in the order given; this constructor does not call
            // OrderLayers.
            Implementation.InitAfterCreation_IDrillLayerPairImplementation(aBoard?.Implementation, aLayer1, aLayer2);
        }

        /// <summary>Default constructor for DrillLayerPair</summary>
        public DrillLayerPair()
            : base(false, false)
        {
            InvokeCreateImplementation();
            // The parameterless path uses the plain InitAfterCreation, so the implementation gets
            // neither a board nor layers.
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Skips InvokeCreateImplementation and all initialization, and both flags are ignored.
        /// CounterHoleDrill chains to this constructor so that only its own counter-hole
        /// implementation gets created.
        /// </summary>
        protected DrillLayerPair(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static DrillLayerPair CreateDefault()
        {
            // The instance built here has had no implementation created or initialized by this
            // class.
            return new DrillLayerPair(false, false);
        }

        /// <summary>Getter for DrillLayerPair.DMDrillLayerPair property</summary>
        private PCBDataModel.Interfaces.LayerObj.IPCBDM_DrillLayerPair GetDMDrillLayerPair()
        {
            return Implementation.GetDMDrillLayerPair();
        }

        /// <summary>Getter for DrillLayerPair.HighLayer property</summary>
        private TV7_LayerWrapper GetProperty_HighLayer()
        {
            return Implementation.GetProperty_HighLayer();
        }

        /// <summary>Setter for DrillLayerPair.HighLayer property</summary>
        private void SetProperty_HighLayer(TV7_LayerWrapper aValue)
        {
            Implementation.SetProperty_HighLayer(aValue);
        }

        /// <summary>Getter for DrillLayerPair.IsBackDrill property</summary>
        private bool GetProperty_IsBackDrill()
        {
            return Implementation.GetProperty_IsBackDrill();
        }

        /// <summary>Setter for DrillLayerPair.IsBackDrill property</summary>
        private void SetProperty_IsBackDrill(bool aValue)
        {
            Implementation.SetProperty_IsBackDrill(aValue);
        }

        /// <summary>Getter for DrillLayerPair.DrillLayerPairType property</summary>
        private TDrillLayerPairType GetProperty_DrillLayerPairType()
        {
            return Implementation.GetProperty_DrillLayerPairType();
        }

        /// <summary>Setter for DrillLayerPair.DrillLayerPairType property</summary>
        private void SetProperty_DrillLayerPairType(TDrillLayerPairType aValue)
        {
            Implementation.SetProperty_DrillLayerPairType(aValue);
        }

        /// <summary>Getter for DrillLayerPair.Inverted property</summary>
        private bool GetProperty_Inverted()
        {
            return Implementation.GetProperty_Inverted();
        }

        /// <summary>Setter for DrillLayerPair.Inverted property</summary>
        private void SetProperty_Inverted(bool aValue)
        {
            Implementation.SetProperty_Inverted(aValue);
        }

        /// <summary>Getter for DrillLayerPair.LowLayer property</summary>
        private TV7_LayerWrapper GetProperty_LowLayer()
        {
            return Implementation.GetProperty_LowLayer();
        }

        /// <summary>Setter for DrillLayerPair.LowLayer property</summary>
        private void SetProperty_LowLayer(TV7_LayerWrapper aValue)
        {
            Implementation.SetProperty_LowLayer(aValue);
        }

        /// <summary>Getter for DrillLayerPair.OwnerBoard property</summary>
        private Primitive GetProperty_OwnerBoard()
        {
            // The implementation hands back an implementation object, which is mapped to its
            // managed Primitive wrapper rather than returned raw.
            return BaseWrapper.GetManagedWrapper<Primitive>(Implementation.GetProperty_OwnerBoard());
        }

        /// <summary>Getter for DrillLayerPair.PlotDrillDrawing property</summary>
        private bool GetProperty_PlotDrillDrawing()
        {
            return Implementation.GetProperty_PlotDrillDrawing();
        }

        /// <summary>Setter for DrillLayerPair.PlotDrillDrawing property</summary>
        private void SetProperty_PlotDrillDrawing(bool aValue)
        {
            Implementation.SetProperty_PlotDrillDrawing(aValue);
        }

        /// <summary>Getter for DrillLayerPair.PlotDrillGuide property</summary>
        private bool GetProperty_PlotDrillGuide()
        {
            return Implementation.GetProperty_PlotDrillGuide();
        }

        /// <summary>Setter for DrillLayerPair.PlotDrillGuide property</summary>
        private void SetProperty_PlotDrillGuide(bool aValue)
        {
            Implementation.SetProperty_PlotDrillGuide(aValue);
        }

        /// <summary>Getter for DrillLayerPair.StartLayer property</summary>
        private LayerObject GetProperty_StartLayer()
        {
            // StartLayer and StopLayer come back as LayerObject wrappers. LowLayer and HighLayer,
            // by contrast, are TV7_LayerWrapper values returned as they are.
            return BaseWrapper.GetManagedWrapper<LayerObject>(Implementation.GetProperty_StartLayer());
        }

        /// <summary>Getter for DrillLayerPair.StopLayer property</summary>
        private LayerObject GetProperty_StopLayer()
        {
            return BaseWrapper.GetManagedWrapper<LayerObject>(Implementation.GetProperty_StopLayer());
        }

        /// <summary>Getter for DrillLayerPair.Substacks property</summary>
        private DrillLayerPairSubstacks GetProperty_Substacks()
        {
            // The public property is spelled SubStacks while this helper and the implementation
            // call use Substacks; both refer to the same value.
            return BaseWrapper.GetManagedWrapper<DrillLayerPairSubstacks>(Implementation.GetProperty_Substacks());
        }

        /// <summary>Getter for DrillLayerPair.Name property</summary>
        private string GetProperty_Name()
        {
            return Implementation.GetProperty_Name();
        }

        /// <summary>Getter for DrillLayerPair.ViaType property</summary>
        private TViaType GetProperty_ViaType()
        {
            return Implementation.GetProperty_ViaType();
        }

        /// <summary>Getter for DrillLayerPair.CounterHoleParams property</summary>
        private IPCB_CounterHoleParams GetProperty_CounterHoleParams()
        {
            // The counter-hole parameters are returned as the implementation's interface, with no
            // wrapper mapping.
            return Implementation.GetProperty_CounterHoleParams();
        }

        /// <summary>Getter for DrillLayerPair.DMDrillLayerPair property</summary>
        public PCBDataModel.Interfaces.LayerObj.IPCBDM_DrillLayerPair DMDrillLayerPair
        {
            get { return GetDMDrillLayerPair(); }
        }

        /// <summary>Getter for DrillLayerPair.OwnerBoard property</summary>
        public Primitive OwnerBoard
        {
            get { return GetProperty_OwnerBoard(); }
        }

        /// <summary>Getter and Setter for DrillLayerPair.PlotDrillDrawing property</summary>
        public bool PlotDrillDrawing
        {
            get { return GetProperty_PlotDrillDrawing(); }
            set { SetProperty_PlotDrillDrawing(value); }
        }

        /// <summary>Getter and Setter for DrillLayerPair.PlotDrillGuide property</summary>
        public bool PlotDrillGuide
        {
            get { return GetProperty_PlotDrillGuide(); }
            set { SetProperty_PlotDrillGuide(value); }
        }

        /// <summary>Getter and Setter for DrillLayerPair.LowLayer property</summary>
        public TV7_LayerWrapper LowLayer
        {
            get { return GetProperty_LowLayer(); }
            // LowLayer and HighLayer each forward at once on set. This wrapper does no check or
            // ordering between the two assignments.
            set { SetProperty_LowLayer(value); }
        }

        /// <summary>Getter and Setter for DrillLayerPair.HighLayer property</summary>
        public TV7_LayerWrapper HighLayer
        {
            get { return GetProperty_HighLayer(); }
            set { SetProperty_HighLayer(value); }
        }

        /// <summary>Getter for DrillLayerPair.StartLayer property</summary>
        public LayerObject StartLayer
        {
            get { return GetProperty_StartLayer(); }
        }

        /// <summary>Getter for DrillLayerPair.StopLayer property</summary>
        public LayerObject StopLayer
        {
            get { return GetProperty_StopLayer(); }
        }

        /// <summary>Getter for DrillLayerPair.SubStacks property</summary>
        public DrillLayerPairSubstacks SubStacks
        {
            // Each read asks the implementation again, since nothing is cached here. A value read
            // before AddToSubstack or DelFromSubstack is not refreshed by those calls.
            get { return GetProperty_Substacks(); }
        }

        /// <summary>Getter for DrillLayerPair.ViaType property</summary>
        public TViaType ViaType
        {
            get { return GetProperty_ViaType(); }
        }

        /// <summary>Getter and Setter for DrillLayerPair.IsBackDrill property</summary>
        public bool IsBackDrill
        {
            get { return GetProperty_IsBackDrill(); }
            set { SetProperty_IsBackDrill(value); }
        }

        /// <summary>Getter and Setter for DrillLayerPair.DrillLayerPairType property</summary>
        public TDrillLayerPairType DrillLayerPairType
        {
            get { return GetProperty_DrillLayerPairType(); }
            // DrillLayerPairType is settable on its own. IsSimilarTo(layer, layer, type) and
            // LayerPairList lookups take the type as an argument, so changing it alters which
            // lookups match this pair.
            set { SetProperty_DrillLayerPairType(value); }
        }

        /// <summary>Getter and Setter for DrillLayerPair.Inverted property</summary>
        public bool Inverted
        {
            get { return GetProperty_Inverted(); }
            set { SetProperty_Inverted(value); }
        }

        /// <summary>Getter for DrillLayerPair.Name property</summary>
        public string Name
        {
            get { return GetProperty_Name(); }
        }

        /// <summary>Getter for DrillLayerPair.CounterHoleParams property</summary>
        public IPCB_CounterHoleParams CounterHoleParams
        {
            get { return GetProperty_CounterHoleParams(); }
        }

        /// <summary>
        /// Stores the new implementation in the inherited field before linking it back with
        /// SetManagedWrapper and returning it. Implementation reads that field, and
        /// CounterHoleDrill overrides this method to store a counter-hole implementation instead.
        /// </summary>
        protected override IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateDrillLayerPairImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);

            return implementation;
        }

        internal IDrillLayerPairImplementation Implementation
        {
            // This is a hard cast. A null field gives null, and the next member call throws
            // NullReferenceException. An object that lacks IDrillLayerPairImplementation throws
            // InvalidCastException.
            get { return (IDrillLayerPairImplementation)implementation; }
        }

        /// <summary>Method for DrillLayerPair.GetState_Description</summary>
        public string GetState_Description()
        {
            return Implementation.GetState_Description();
        }

        /// <summary>Method for DrillLayerPair.IsSimilarTo</summary>
        public bool IsSimilarTo(DrillLayerPair aDrillLayerPair)
        {
            // The parameter is typed DrillLayerPair, so ?. reads DrillLayerPair.Implementation
            // even when a CounterHoleDrill is passed; member hiding is resolved by static type,
            // not by the runtime type.
            return Implementation.IsSimilarTo(aDrillLayerPair?.Implementation);
        }

        /// <summary>Method for DrillLayerPair.IsSimilarTo_Layers</summary>
        public bool IsSimilarTo(TV7_LayerWrapper aLayer1, TV7_LayerWrapper aLayer2, TDrillLayerPairType aPairType)
        {
            // Tests against raw layers and a pair type, so no second DrillLayerPair has to be
            // built for the comparison.
            return Implementation.IsSimilarTo(aLayer1, aLayer2, aPairType);
        }

        /// <summary>Method for DrillLayerPair.IntersectingStackLayers</summary>
        public IPCB_LayerSet IntersectingStackLayers()
        {
            return Implementation.IntersectingStackLayers();
        }

        /// <summary>Method for DrillLayerPair.OrderLayers</summary>
        public void OrderLayers()
        {
            Implementation.OrderLayers();
        }

        /// <summary>Method for DrillLayerPair.IsDefinedIn_Stack</summary>
        public bool IsDefinedIn(LayerStackBase stack)
        {
            // The substack members come in two families: one takes a LayerStackBase wrapper,
            // unwrapped with ?. so a null stack is forwarded as null, and the other takes the
            // stack's string ID. Both forward unchanged to matching implementation methods.
            return Implementation.IsDefinedIn(stack?.Implementation);
        }

        /// <summary>Method for DrillLayerPair.AddToSubstack_Stack</summary>
        public void AddToSubstack(LayerStackBase stack)
        {
            Implementation.AddToSubstack(stack?.Implementation);
        }

        /// <summary>Method for DrillLayerPair.DelFromSubstack_Stack</summary>
        public void DelFromSubstack(LayerStackBase stack)
        {
            Implementation.DelFromSubstack(stack?.Implementation);
        }

        /// <summary>Method for DrillLayerPair.IsDefinedIn_StackID</summary>
        public bool IsDefinedIn(string stackID)
        {
            return Implementation.IsDefinedIn(stackID);
        }

        /// <summary>Method for DrillLayerPair.AddToSubstack_StackID</summary>
        public void AddToSubstack(string stackID)
        {
            Implementation.AddToSubstack(stackID);
        }

        /// <summary>Method for DrillLayerPair.DelFromSubstack_StackID</summary>
        public void DelFromSubstack(string stackID)
        {
            Implementation.DelFromSubstack(stackID);
        }

        /// <summary>Method for DrillLayerPair.DelFromAllSubstacks</summary>
        public void DelFromAllSubstacks()
        {
            // Takes no stack argument; both the single-stack and all-stack removals are decided
            // entirely by the implementation.
            Implementation.DelFromAllSubstacks();
        }

        /// <summary>Method for DrillLayerPair.Substacks_FromString</summary>
        public void Substacks_FromString(string src)
        {
            // Substacks_FromString and Substacks_ToString are the string form of the substack
            // membership. Their format is defined by the implementation, not by this wrapper.
            Implementation.Substacks_FromString(src);
        }

        /// <summary>Method for DrillLayerPair.Substacks_ToString</summary>
        public string Substacks_ToString()
        {
            return Implementation.Substacks_ToString();
        }

        /// <summary>Method for DrillLayerPair.Export_ToParameters</summary>
        public void Export_ToParameters(IParameterList parameters, string prefix)
        {
            // The parameter list and prefix go straight through; any naming of stored entries
            // happens in the implementation.
            Implementation.Export_ToParameters(parameters, prefix);
        }

        /// <summary>Method for DrillLayerPair.Import_FromParameters</summary>
        public void Import_FromParameters(IParameterList parameters, string prefix)
        {
            // Takes the same list and prefix shape as Export_ToParameters.
            Implementation.Import_FromParameters(parameters, prefix);
        }

        /// <summary>Method for DrillLayerPair.IsCounterHole</summary>
        public bool IsCounterHole()
        {
            // Like every member here, it is forwarded without local logic; CounterHoleParams and
            // the CounterHoleDrill subclass are the other counter-hole entry points shown.
            return Implementation.IsCounterHole();
        }
    }
}
