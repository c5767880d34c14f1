/*
 * Wraps a native collection of mechanical layer pairs. Each position holds a TMechanicalLayerPair
 * value along with a kind and a layer stack ID that can be read and set by index. Pairs are read
 * through the indexer or the Items view, and kinds are read or written through the LayerPairKind
 * view. Both views are this object seen through a nested interface, so they share its state. Other
 * members add, remove, find, query and flip pairs, move them to and from parameter lists, and
 * compare two collections, all by forwarding to the IMechanicalLayerPairsImplementation in the
 * implementation field. Unlike the other list wrappers, items come back as plain
 * TMechanicalLayerPair values, without BaseWrapper.GetManagedWrapper.
 */
using System;
using RT_PCB;
using RT_ParameterList;
using LayerObj_intf;
using BaseImplementation_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class MechanicalLayerPairs : PCBDataModelWrapper, MechanicalLayerPairs._Items, MechanicalLayerPairs._LayerPairKind
    {
        /// <summary>Default constructor for MechanicalLayerPairs</summary>
        public MechanicalLayerPairs()
            : base(false, false)
        {
            // Only a parameterless constructor exists, so no board or data model is given at
            // construction; SetDataModel is the member that hands one over.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Builds the wrapper without creating or initializing an implementation, and both flags
        /// are ignored; CreateDefault uses it.
        /// </summary>
        protected MechanicalLayerPairs(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static MechanicalLayerPairs CreateDefault()
        {
            return new MechanicalLayerPairs(false, false);
        }

        /// <summary>Getter for MechanicalLayerPairs.Item property</summary>
        private TMechanicalLayerPair GetProperty_Item(int aIndex)
        {
            // The pair value is returned as the implementation gives it, with no wrapper mapping.
            return Implementation.GetProperty_Item(aIndex);
        }

        /// <summary>Getter for MechanicalLayerPairs.DMMechanicalLayerPairs property</summary>
        private PCBDataModel.Interfaces.LayerObj.IPCBDM_MechanicalLayerPairs GetProperty_DMMechanicalLayerPairs()
        {
            return Implementation.GetProperty_DMMechanicalLayerPairs();
        }

        /// <summary>Getter for MechanicalLayerPairs.Items property</summary>
        public _Items Items
        {
            get { return this; }
        }

        public interface _Items
        {
            TMechanicalLayerPair this[int aIndex] { get; }
        }

        /// <summary>
        /// The explicit _Items indexer and the public indexer below share this helper, so pairs[i]
        /// and pairs.Items[i] return the same value. Neither one can write a pair.
        /// </summary>
        TMechanicalLayerPair _Items.this[int aIndex]
        {
            get { return GetProperty_Item(aIndex); }
        }

        public TMechanicalLayerPair this[int aIndex]
        {
            get { return GetProperty_Item(aIndex); }
        }

        /// <summary>Getter for MechanicalLayerPairs.DMMechanicalLayerPairs property</summary>
        public PCBDataModel.Interfaces.LayerObj.IPCBDM_MechanicalLayerPairs DMMechanicalLayerPairs
        {
            get { return GetProperty_DMMechanicalLayerPairs(); }
        }

        /// <summary>Getter for MechanicalLayerPairs.LayerPairKind property</summary>
        public _LayerPairKind LayerPairKind
        {
            // Returns this object, so LayerPairKind[i] allocates nothing and goes to the explicit
            // indexer below.
            get { return this; }
        }

        public interface _LayerPairKind
        {
            TMechanicalLayerPairKind this[int aIndex] { get; set; }
        }

        /// <summary>
        /// Routes to the public SetState_LayerPairKind and GetState_LayerPairKind, so
        /// pairs.LayerPairKind[i] = k and SetState_LayerPairKind(i, k) make the same call.
        /// </summary>
        TMechanicalLayerPairKind _LayerPairKind.this[int aIndex]
        {
            get { return GetState_LayerPairKind(aIndex); }
            set { SetState_LayerPairKind(aIndex, value); }
        }

        protected override IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateMechanicalLayerPairsImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);

            return implementation;
        }

        internal IMechanicalLayerPairsImplementation Implementation
        {
            get { return (IMechanicalLayerPairsImplementation)implementation; }
        }

        /// <summary>Method for MechanicalLayerPairs.SetDataModel</summary>
        public void SetDataModel(PCBDataModel.Interfaces.LayerObj.IPCBDM_MechanicalLayerPairs aDMMechanicalLayerPairs)
        {
            // The data model is forwarded as given, without a null check.
            Implementation.SetDataModel_IMechanicalLayerPairsImplementation(aDMMechanicalLayerPairs);
        }

        /// <summary>Method for MechanicalLayerPairs.Clear</summary>
        public void Clear()
        {
            Implementation.Clear();
        }

        /// <summary>Method for MechanicalLayerPairs.Count</summary>
        public int Count()
        {
            return Implementation.Count();
        }

        /// <summary>Method for MechanicalLayerPairs.GetOwnerBoard</summary>
        public Primitive GetOwnerBoard()
        {
            return BaseWrapper.GetManagedWrapper<Primitive>(Implementation.GetOwnerBoard());
        }

        /// <summary>Method for MechanicalLayerPairs.AddPair</summary>
        public int AddPair(string layerStackID, TV7_LayerWrapper aLayer1, TV7_LayerWrapper aLayer2)
        {
            // Takes the stack ID together with both layers; the int result comes straight from the
            // implementation.
            return Implementation.AddPair(layerStackID, aLayer1, aLayer2);
        }

        /// <summary>Method for MechanicalLayerPairs.RemovePair</summary>
        public bool RemovePair(TV7_LayerWrapper aLayer1, TV7_LayerWrapper aLayer2)
        {
            return Implementation.RemovePair(aLayer1, aLayer2);
        }

        /// <summary>Method for MechanicalLayerPairs.PairDefined</summary>
        public bool PairDefined(TV7_LayerWrapper aLayer1, TV7_LayerWrapper aLayer2)
        {
            // One overload tests a specific pair of layers. The overload below tests by stack ID
            // and kind instead.
            return Implementation.PairDefined(aLayer1, aLayer2);
        }

        /// <summary>Method for MechanicalLayerPairs.PairDefined_ByKind</summary>
        public bool PairDefined(string stackID, TMechanicalLayerPairKind aKind)
        {
            return Implementation.PairDefined(stackID, aKind);
        }

        /// <summary>Method for MechanicalLayerPairs.LayerUsed</summary>
        public bool LayerUsed(TV7_LayerWrapper aLayer)
        {
            return Implementation.LayerUsed(aLayer);
        }

        /// <summary>Method for MechanicalLayerPairs.FindLayerPairByLayer</summary>
        public int FindLayerPairByLayer(TV7_LayerWrapper aLayer)
        {
            // FindLayerPairByLayer and GetUsedPair both take a single layer and return an int from
            // the implementation; this wrapper adds nothing to either.
            return Implementation.FindLayerPairByLayer(aLayer);
        }

        /// <summary>Method for MechanicalLayerPairs.FlipLayer</summary>
        public bool FlipLayer(ref TV7_LayerWrapper aLayer)
        {
            // aLayer is passed by ref, so the implementation can overwrite the caller's variable.
            // After the call, that variable holds whatever the implementation left in it, and the
            // bool result comes back separately.
            return Implementation.FlipLayer(ref aLayer);
        }

        /// <summary>Method for MechanicalLayerPairs.Import_FromParameters</summary>
        public void Import_FromParameters(IParameterList aParameters)
        {
            // Unlike DrillLayerPair's import and export, this pair takes no prefix, only the
            // parameter list.
            Implementation.Import_FromParameters(aParameters);
        }

        /// <summary>Method for MechanicalLayerPairs.Export_ToParameters</summary>
        public void Export_ToParameters(IParameterList aParameters)
        {
            Implementation.Export_ToParameters(aParameters);
        }

        /// <summary>Method for MechanicalLayerPairs.SameAs</summary>
        public bool SameAs(MechanicalLayerPairs aOther)
        {
            // A null aOther is forwarded as null instead of throwing here.
            return Implementation.SameAs(aOther?.Implementation);
        }

        /// <summary>Method for MechanicalLayerPairs.SetState_LayerPairKind</summary>
        public void SetState_LayerPairKind(int i, TMechanicalLayerPairKind aKind)
        {
            Implementation.SetState_LayerPairKind(i, aKind);
        }

        /// <summary>Method for MechanicalLayerPairs.GetState_LayerPairKind</summary>
        public TMechanicalLayerPairKind GetState_LayerPairKind(int i)
        {
            return Implementation.GetState_LayerPairKind(i);
        }

        /// <summary>Method for MechanicalLayerPairs.CreatePairByKind</summary>
        public int CreatePairByKind(TMechanicalLayerPairKind aKind)
        {
            // Creates a pair from a kind alone, while AddPair takes explicit layers and a stack
            // ID.
            return Implementation.CreatePairByKind(aKind);
        }

        /// <summary>Method for MechanicalLayerPairs.GetState_LayerPairLayerStackID</summary>
        public string GetState_LayerPairLayerStackID(int i)
        {
            // Reads a pair's stack ID by position, paired with SetState_LayerPairLayerStackID
            // below.
            return Implementation.GetState_LayerPairLayerStackID(i);
        }

        /// <summary>Method for MechanicalLayerPairs.SetState_LayerPairLayerStackID</summary>
        public void SetState_LayerPairLayerStackID(int i, string stackID)
        {
            Implementation.SetState_LayerPairLayerStackID(i, stackID);
        }

        /// <summary>Method for MechanicalLayerPairs.GetMechanicalLayerPair_ByKind</summary>
        public bool GetMechanicalLayerPair(string layerStackID, TMechanicalLayerPairKind aKind, out TMechanicalLayerPair aLayerPair)
        {
            // aLayerPair is an out parameter filled by the implementation, and the bool result
            // comes back separately.
            return Implementation.GetMechanicalLayerPair(layerStackID, aKind, out aLayerPair);
        }

        /// <summary>Method for MechanicalLayerPairs.GetUsedPair</summary>
        public int GetUsedPair(TV7_LayerWrapper aLayer)
        {
            return Implementation.GetUsedPair(aLayer);
        }
    }
}
