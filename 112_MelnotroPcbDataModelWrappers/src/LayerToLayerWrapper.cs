using System;
using System.Linq;




namespace Melnotro.Pcb.DataModel.Wrappers
{
    /*
     * To add new wrapper follow these steps:
     * - Indicate that class is dummy, excluded from generating implementation
     * - Wrap all callbacks:
     *  - start in constructor
     *  - convert constructor params
     *  - init implementation id or obtaining implementation pointer
     *  - init managed wrapper in previously created instance
     * - Create callbacks
     * - Create properties
     *  - wrap private property accessors first
     *  - expose default accessors if needed
     * - Create default accessors if specified (e.g. for indexer)
     */

    public class LayerToLayerWrapper : CustomLayerHashWrapper,
        LayerToLayerWrapper._Data
    {
        /// <summary>
        /// Map from layer to layer. The public constructor creates the native object first and only
        /// then initialises it, because InitAfterCreation is called through Implementation, which
        /// casts the field that CreateImplementation fills.
        /// </summary>
        public LayerToLayerWrapper(
            Boolean aFamilyAware = false,
            Int32 aExpectedCount = 8,
            IntPtr aDefaultValue = default
            ) : base(false, false)
        {
            // Must run before InitAfterCreation. Until it runs, the implementation field has not
            // been set by this class.
            InvokeCreateImplementation();

            Implementation.InitAfterCreation(
                aFamilyAware,
                aExpectedCount,
                aDefaultValue);
        }

        /// <summary>
        /// Protected constructor used by CreateDefault. It creates no native object, so a wrapper
        /// made this way has no implementation of its own until one is attached.
        /// </summary>
        protected LayerToLayerWrapper(
            bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static new LayerToLayerWrapper CreateDefault()
        {
            return new LayerToLayerWrapper(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation
            CreateImplementation()
        {
            // The native object is created from IntPtr.Zero and then told its managed wrapper, so
            // that native results can later be mapped back to this instance.
            implementation = NativeImplementationFactory.Instance
                .CreateLayerToLayerWrapperImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        public new RT_PCB.TV7_LayerWrapper GetData(RT_PCB.TV7_LayerWrapper aKey)
        {
            return Implementation.GetData(
                aKey);
        }

        public new void SetData(RT_PCB.TV7_LayerWrapper aKey, RT_PCB.TV7_LayerWrapper aValue)
        {
            Implementation.SetData(
                aKey, aValue);
        }

        /// <summary>
        /// Returns this object seen through _Data, so callers can index through Data[key] as well
        /// as directly.
        /// </summary>
        public new LayerToLayerWrapper._Data Data
        {
            get { return this; }
        }

        RT_PCB.TV7_LayerWrapper LayerToLayerWrapper._Data.this[RT_PCB.TV7_LayerWrapper aKey]
        {
            get { return GetData(aKey); }
            set { SetData(aKey, value); }
        }

        public new RT_PCB.TV7_LayerWrapper this[RT_PCB.TV7_LayerWrapper aKey]
        {
            get { return GetData(aKey); }
            set { SetData(aKey, value); }
        }

        /// <summary>
        /// The cast fails if the field holds an implementation of another type.
        /// </summary>
        internal new LayerHashWrapper_intf.ILayerToLayerWrapperImplementation Implementation
        {
            get { return (LayerHashWrapper_intf.ILayerToLayerWrapperImplementation)implementation; }
        }

        public interface _Data
        {
            RT_PCB.TV7_LayerWrapper this[RT_PCB.TV7_LayerWrapper aKey] { get; set; }
        }
    }
}
