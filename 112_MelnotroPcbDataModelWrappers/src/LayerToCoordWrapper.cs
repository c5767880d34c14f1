using System;
using System.Linq;
using BaseImplementation_intf;
using LayerHashWrapper_intf;
using NativeImplementationFactory_intf;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A managed wrapper for IPCB_LayerToCoordWrapper_Instance.
    /// </summary>
    public class LayerToCoordWrapper: CustomLayerHashWrapper, LayerToCoordWrapper._Data
    {
        #region Constructors and destructors

        /// <summary>
        /// Constructor: Creates the underlying implementation instance.
        /// The expectation is that this constructor will always be made protected when implemented in a native language.
        ///
        /// </summary>
        /// <param name="aFamilyAware">[bool] The familyAware</param>
        /// <param name="aExpectedCount">[int] The initial expectedCount</param>
        /// <param name="aDefaultValue">[IntPtr] Specifies the DefaultValue</param>

        public LayerToCoordWrapper(bool aFamilyAware = false, int aExpectedCount = 8, IntPtr aDefaultValue = default) :
            base(false, false)
        {
            // The base constructor is bypassed so only the coordinate-typed implementation is
            // created and initialised.
            InvokeCreateImplementation();

            Implementation.InitAfterCreation(aFamilyAware, aExpectedCount, aDefaultValue);
        }

        /// <summary>
        /// This constructor never creates the underlying implementation instance.
        /// The expectation is that the underlying implementation instance will be
        /// assigned after construction time. This constructor is currently made
        /// protected just to keep it inaccessible from outside the class hierarchy.
        /// It used serve as the minimal construction requirement for classes that
        /// provide a custom creation method by hiding the parameter-less base class
        /// constructor.
        /// </summary>
        /// <param name="dummy1">unused</param>
        /// <param name="dummy2">unused</param>
        protected LayerToCoordWrapper(bool dummy1, bool dummy2) :
            base(false, false)
        {
        }
        #endregion

        #region Optional implementation language specific support method

        /// <summary>
        /// This method may be safely ignored for all managed languages. Its purpose is to create
        /// a default wrapper using default implementation.
        /// It is not meant to be used directly and is relied upon by the compatibility library.
        /// Every native derived class must also provide a similar construction function.
        /// The proper casting of the implementation instance must be performed to ensure
        /// proper construction.
        /// </summary>
        internal static LayerToCoordWrapper CreateDefault()
        {
            return new LayerToCoordWrapper(false, false);
        }
        #endregion

        #region Abstract method implementation: IBaseWrapperHelper

        /// <inheritdoc/>
        protected override IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateLayerToCoordWrapperImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        #endregion

        #region Property accessors

        /// <summary>
        /// Lookups go to the native map, including how a layer with no entry is answered.
        /// </summary>
        public int GetData(TV7_LayerWrapper aKey)
        {
            return Implementation.GetData(aKey);
        }

        public void SetData(TV7_LayerWrapper aKey, int aValue)
        {
            Implementation.SetData(aKey, aValue);
        }

        public int GetDefaultValue()
        {
            return Implementation.GetDefaultValue();
        }

        public void SetDefaultValue(int aValue)
        {
            Implementation.SetDefaultValue(aValue);
        }
        #endregion

        #region Method wrappers

        /// <summary>
        /// value is written by the native call, including when the result is false.
        /// </summary>
        public bool IsUniform(IPCB_LayerSet aLayerSet, out int value)
        {
            return Implementation.IsUniform(aLayerSet, out value);
        }

        #endregion

        #region Property wrappers

        /// <summary>
        /// Property wrapper for IPCB_LayerToCoordWrapper.Data (managed to native calls).
        /// </summary>
        /// <remarks>
        /// This property provides an interface representation similar to the native one, which uses array indexing.
        /// In managed languages, indexers are typically used for all implementations.
        /// Getter and setter methods with matching arguments are also provided (see Layer 'GetData' / SetData').
        /// </remarks>
        public LayerToCoordWrapper._Data Data => this;

        public interface _Data
        {
            int this[TV7_LayerWrapper aKey] { get; set; }
        }
        /// <summary>
        /// Explicit implementation so the _Data indexer and the public indexer share GetData and
        /// SetData.
        /// </summary>
        int LayerToCoordWrapper._Data.this[TV7_LayerWrapper aKey] { get => GetData(aKey); set => SetData(aKey, value); }

        public int this[TV7_LayerWrapper aKey] { get => GetData(aKey); set => SetData(aKey, value); }
        public int DefaultValue { get => GetDefaultValue(); set => SetDefaultValue(value); }
        #endregion

        #region Native implementation instance accessors

        internal new ILayerToCoordWrapperImplementation Implementation => (ILayerToCoordWrapperImplementation)implementation;
        #endregion
    }
}
