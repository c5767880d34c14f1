/*
 * Exposes a map keyed by layer whose values are managed wrappers, and forwards every operation to
 * a native implementation made by NativeImplementationFactory. Keys pass through unchanged. Values
 * cross in both directions: outgoing wrappers are reduced to their Implementation, and incoming
 * implementations are turned back into wrappers with BaseWrapper.GetManagedWrapper. The
 * constructor creates the implementation before initializing it, and the public indexer, the Data
 * view and GetData/SetData all end in the same pair of native calls.
 */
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

    public class LayerToObjectWrapper : CustomLayerHashWrapper,
        LayerToObjectWrapper._Data
    {
        /// <summary>
        /// Called with no arguments, this passes false, 8 and IntPtr.Zero to InitAfterCreation,
        /// since default for IntPtr is the zero pointer.
        /// </summary>
        public LayerToObjectWrapper(
            Boolean aFamilyAware = false,
            Int32 aExpectedCount = 8,
            IntPtr aDefaultValue = default
            ) : base(false, false)
        {
            // Runs first because the Implementation getter casts the implementation field that
            // CreateImplementation assigns, and InitAfterCreation is reached through that getter.
            InvokeCreateImplementation();

            Implementation.InitAfterCreation(
                aFamilyAware,
                aExpectedCount,
                aDefaultValue);
        }

        protected LayerToObjectWrapper(
            bool dummy1, bool dummy2) : base(false, false)
        {
        }

        /// <summary>
        /// Builds the wrapper through the protected constructor, whose body is empty, so this class
        /// calls neither InvokeCreateImplementation nor InitAfterCreation on it.
        /// </summary>
        internal static new LayerToObjectWrapper CreateDefault()
        {
            return new LayerToObjectWrapper(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation
            CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance
                .CreateLayerToObjectWrapperImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        public new BaseWrapper GetData(RT_PCB.TV7_LayerWrapper aKey)
        {
            return BaseWrapper.GetManagedWrapper<BaseWrapper>(
                Implementation.GetData(
                    aKey));
        }

        public new void SetData(RT_PCB.TV7_LayerWrapper aKey, BaseWrapper aValue)
        {
            // A null aValue sends a null implementation instead of throwing, because of the
            // null-conditional access.
            Implementation.SetData(
                aKey, aValue?.Implementation);
        }

        public new void FreeAllValues()
        {
            Implementation.FreeAllValues();
        }

        public new Boolean Find(RT_PCB.TV7_LayerWrapper aKey, out BaseWrapper aData)
        {
            bool result = Implementation.Find(
                aKey, out BaseImplementation_intf.IBaseImplementation aData_impl);
            // aData is converted back to a wrapper whatever Find returned, so on a miss the caller
            // gets whatever GetManagedWrapper yields for the implementation left in the out
            // parameter.
            aData = BaseWrapper.GetManagedWrapper<BaseWrapper>(aData_impl);
            return result;
        }

        public new Boolean Add(RT_PCB.TV7_LayerWrapper aKey, BaseWrapper aValue)
        {
            return Implementation.Add(
                aKey, aValue?.Implementation);
        }

        /// <summary>
        /// Returns this typed as _Data, so Data[key] goes through the explicit interface indexer,
        /// which reaches the same GetData and SetData as the public indexer.
        /// </summary>
        public new LayerToObjectWrapper._Data Data
        {
            get { return this; }
        }

        BaseWrapper LayerToObjectWrapper._Data.this[RT_PCB.TV7_LayerWrapper aKey]
        {
            get { return GetData(aKey); }
            set { SetData(aKey, value); }
        }

        public new BaseWrapper this[RT_PCB.TV7_LayerWrapper aKey]
        {
            get { return GetData(aKey); }
            set { SetData(aKey, value); }
        }

        internal new LayerHashWrapper_intf.ILayerToObjectWrapperImplementation Implementation
        {
            get { return (LayerHashWrapper_intf.ILayerToObjectWrapperImplementation)implementation; }
        }

        public interface _Data
        {
            BaseWrapper this[RT_PCB.TV7_LayerWrapper aKey] { get; set; }
        }
    }
}
