/*
 * Wraps a native string-to-bool map of drill layer pair substacks, forwarding each lookup, update
 * and removal to the implementation. Items and the public indexer are two routes to the same
 * GetItem and SetItem calls; Items hands back this object typed as the nested _Items interface.
 * The constructor taking a data-model object initializes the implementation from it, while the
 * parameterless one only creates the implementation.
 */
#nullable disable
namespace Melnotro.Pcb.DataModel.Wrappers
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using Melnotro.Edp.Classes;
    using PCBDataModel.Interfaces;
    using PCBDataModel.Interfaces.LayerObj;

    public class DrillLayerPairSubstacks : BaseWrapper, DrillLayerPairSubstacks._Items
    {
        public DrillLayerPairSubstacks(IPCBDM_DrillLayerPairSubstacks aDMSubstacks) : base(false, false)
        {
            InvokeCreateImplementation();
            // Creation must come first, since InitAfterCreation runs on the implementation it sets
            // up.
            Implementation.InitAfterCreation(aDMSubstacks);
        }

        public DrillLayerPairSubstacks() : base(false, false)
        {
            // Leaves the implementation created but with no InitAfterCreation call.
            InvokeCreateImplementation();
        }

        protected DrillLayerPairSubstacks(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        /// <summary>
        /// Returns an instance on which neither creation nor initialization has run.
        /// </summary>
        internal static DrillLayerPairSubstacks CreateDefault()
        {
            return new DrillLayerPairSubstacks(false, false);
        }
        
        private bool GetItem(string aKey)
        {
            return Implementation.GetItem(aKey);
        }
        
        private void SetItem(string aKey, bool aValue)
        {
            Implementation.SetItem(aKey, aValue);
        }
        
        private StdTypesArray_intf.IDynWideStringArray GetKeys()
        {
            return Implementation.GetKeys();
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateDrillLayerPairSubstacksImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        /// <summary>
        /// Count is a method here, not a property, and its result comes from the native map.
        /// </summary>
        public int Count()
        {
            return Implementation.Count();
        }

        public bool ContainsKey(string aKey)
        {
            return Implementation.ContainsKey(aKey);
        }

        /// <summary>
        /// Returns whether aKey was found and puts its value in aValue; what aValue holds on a miss
        /// is up to the implementation.
        /// </summary>
        public bool TryGetValue(string aKey, out bool aValue)
        {
            return Implementation.TryGetValue(aKey, out aValue);
        }

        /// <summary>
        /// Add and AddOrSetValue are separate calls; how Add treats an existing key is decided by
        /// the implementation.
        /// </summary>
        public void Add(string aKey, bool aValue)
        {
            Implementation.Add(aKey, aValue);
        }

        public void AddOrSetValue(string aKey, bool aValue)
        {
            Implementation.AddOrSetValue(aKey, aValue);
        }

        public void Remove(string aKey)
        {
            Implementation.Remove(aKey);
        }

        public void Clear()
        {
            Implementation.Clear();
        }

        public void TrimExcess()
        {
            Implementation.TrimExcess();
        }

        public StdTypesArray_intf.IDynWideStringArray Keys
        {
            get
            {
                return GetKeys();
            }
        }

        public DrillLayerPairSubstacks._Items Items
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Explicit interface indexer reached through Items; it shares GetItem and SetItem with the
        /// public indexer below.
        /// </summary>
        bool DrillLayerPairSubstacks._Items.this[string aKey]
        {
            get
            {
                return GetItem(aKey);
            }
            set
            {
                SetItem(aKey, value);
            }
        }

        public bool this[string aKey]
        {
            get
            {
                return GetItem(aKey);
            }
            set
            {
                SetItem(aKey, value);
            }
        }

        public interface _Items
        {
            bool this[string aKey] { get; set; }
        }

        internal LayerObj_intf.IDrillLayerPairSubstacksImplementation Implementation
        {
            get
            {
                return (LayerObj_intf.IDrillLayerPairSubstacksImplementation)implementation;
            }
        }
    }
}
