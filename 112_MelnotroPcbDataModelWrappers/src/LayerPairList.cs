/*
 * Wraps a native list of drill layer pairs tied to a board given at construction. It offers
 * indexed read and write, adding, deleting, searching, sizing and enumeration. Three routes reach
 * the same items: the public indexer, the Items view (this object through its nested _Items
 * interface), and GetEnumerator, which wraps the implementation's enumerator so foreach yields
 * DrillLayerPair wrappers. Items coming out are mapped to managed wrappers with
 * BaseWrapper.GetManagedWrapper. Items going in are unwrapped to their implementations, with a
 * null wrapper becoming null. InvokeCreateImplementation must precede any InitAfterCreation call
 * in the constructors.
 */
using System;
using System.Collections.Generic;
using RT_PCB;
using LayerObj_intf;
using BaseImplementation_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class LayerPairList : PCBDataModelWrapper, LayerPairList._Items
    {
        /// <summary>Create wrapper class instance with parameters</summary>
        public LayerPairList(Primitive aBoard)
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_ILayerPairListImplementation(aBoard?.Implementation);
        }

        /// <summary>Create wrapper class instance with parameters</summary>
        public LayerPairList(Primitive aBoard, PCBDataModel.Interfaces.LayerObj.IPCBDM_LayerPairList aDMLayerPairList)
            : base(false, false)
        {
            InvokeCreateImplementation();
            // This overload also hands an existing data-model list to the implementation along
            // with the board.
            Implementation.InitAfterCreation_ILayerPairListImplementation(aBoard?.Implementation, aDMLayerPairList);
        }

        /// <summary>Default constructor for LayerPairList</summary>
        public LayerPairList()
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Builds the wrapper without creating or initializing an implementation, and both flags
        /// are ignored; CreateDefault uses it.
        /// </summary>
        protected LayerPairList(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static LayerPairList CreateDefault()
        {
            return new LayerPairList(false, false);
        }

        /// <summary>Getter for LayerPairList.DMLayerPairList property</summary>
        private PCBDataModel.Interfaces.LayerObj.IPCBDM_LayerPairList GetDMLayerPairList()
        {
            return Implementation.GetDMLayerPairList();
        }

        /// <summary>Getter for LayerPairList.Item property</summary>
        private DrillLayerPair GetProperty_Item(int aIndex)
        {
            // Each read maps the stored implementation back to its DrillLayerPair wrapper; the
            // wrapper caches nothing.
            return BaseWrapper.GetManagedWrapper<DrillLayerPair>(Implementation.GetProperty_Item(aIndex));
        }

        /// <summary>Setter for LayerPairList.Item property</summary>
        private void SetProperty_Item(int aIndex, DrillLayerPair aValue)
        {
            // The pair is unwrapped before storing, so a null value is forwarded as null.
            Implementation.SetProperty_Item(aIndex, aValue?.Implementation);
        }

        /// <summary>Getter for LayerPairList.DMLayerPairList property</summary>
        public PCBDataModel.Interfaces.LayerObj.IPCBDM_LayerPairList DMLayerPairList
        {
            get { return GetDMLayerPairList(); }
        }

        /// <summary>Getter for LayerPairList.Items property</summary>
        public _Items Items
        {
            get { return this; }
        }

        public interface _Items
        {
            DrillLayerPair this[int aIndex] { get; set; }
        }

        /// <summary>
        /// The explicit _Items indexer and the public indexer below call the same helpers, so
        /// list[i] and list.Items[i] read and write the same slot.
        /// </summary>
        DrillLayerPair _Items.this[int aIndex]
        {
            get { return GetProperty_Item(aIndex); }
            set { SetProperty_Item(aIndex, value); }
        }

        public DrillLayerPair this[int aIndex]
        {
            get { return GetProperty_Item(aIndex); }
            set { SetProperty_Item(aIndex, value); }
        }

        protected override IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateLayerPairListImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);

            return implementation;
        }

        internal ILayerPairListImplementation Implementation
        {
            get { return (ILayerPairListImplementation)implementation; }
        }

        /// <summary>Method for LayerPairList.Add</summary>
        public int Add(DrillLayerPair item)
        {
            return Implementation.Add(item?.Implementation);
        }

        /// <summary>Method for LayerPairList.Delete</summary>
        public void Delete(int index)
        {
            Implementation.Delete(index);
        }

        /// <summary>Method for LayerPairList.GetState_LayerPairByPair</summary>
        public DrillLayerPair GetState_LayerPairByPair(TV7_LayerWrapper aLowLayer, TV7_LayerWrapper aHighLayer, TDrillLayerPairType aDrillLayerPairType)
        {
            // Returns the matching pair as a wrapper, while GetState_LayerPairIndex answers the
            // same kind of question with an int.
            return BaseWrapper.GetManagedWrapper<DrillLayerPair>(Implementation.GetState_LayerPairByPair(aLowLayer, aHighLayer, aDrillLayerPairType));
        }

        /// <summary>Method for LayerPairList.GetState_LayerPairIndex</summary>
        public int GetState_LayerPairIndex(TV7_LayerWrapper aLowLayer, TV7_LayerWrapper aHighLayer, TDrillLayerPairType aDrillLayerPairType, IPCB_CounterHoleParams aCounterHoleParams = null)
        {
            // aCounterHoleParams defaults to null, so callers matching by layers and type alone
            // can leave it out; the value is forwarded unchanged.
            return Implementation.GetState_LayerPairIndex(aLowLayer, aHighLayer, aDrillLayerPairType, aCounterHoleParams);
        }

        /// <summary>Method for LayerPairList.SetState_Default</summary>
        public void SetState_Default()
        {
            Implementation.SetState_Default();
        }

        /// <summary>Method for LayerPairList.SetLength</summary>
        public void SetLength(int value)
        {
            Implementation.SetLength(value);
        }

        /// <summary>Method for LayerPairList.DisposeAllLayerPairs</summary>
        public void DisposeAllLayerPairs()
        {
            Implementation.DisposeAllLayerPairs();
        }

        /// <summary>Method for LayerPairList.GetEnumerator</summary>
        public System.Collections.Generic.IEnumerator<DrillLayerPair> GetEnumerator()
        {
            // A public GetEnumerator returning IEnumerator<DrillLayerPair> is enough for foreach
            // through C# pattern matching. Each item is yielded as a DrillLayerPair wrapper by
            // DrillLayerPairImplementationEnumerator.
            return DrillLayerPairImplementationEnumerator.Create(Implementation.GetEnumerator());
        }

        /// <summary>Method for LayerPairList.Count</summary>
        public int Count()
        {
            // Count is a method, and every call goes to the implementation, so a loop condition
            // that calls it asks again on each pass.
            return Implementation.Count();
        }

        /// <summary>Method for LayerPairList.IndexOf</summary>
        public int IndexOf(DrillLayerPair aDrillLayerPair)
        {
            // A null pair is forwarded as null; the returned int comes straight from the
            // implementation.
            return Implementation.IndexOf(aDrillLayerPair?.Implementation);
        }

        /// <summary>Method for LayerPairList.Clear</summary>
        public void Clear()
        {
            Implementation.Clear();
        }

        /// <summary>Method for LayerPairList.HasMicroViaTypes</summary>
        public bool HasMicroViaTypes()
        {
            return Implementation.HasMicroViaTypes();
        }
    }
}
