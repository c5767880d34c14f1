using System;
using System.Linq;
using BaseImplementation_intf;
using LayerHashWrapper_intf;
using NativeImplementationFactory_intf;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A managed wrapper for IPCB_LayerToBooleanWrapper_Instance.
    /// </summary>
    public class LayerToBooleanWrapper: CustomLayerHashWrapper, LayerToBooleanWrapper._Data
    {
        #region Constructors and destructors

        /// <summary>
        /// Constructor: Creates the underlying implementation instance.
        /// The expectation is that this constructor will always be made protected when implemented in a native language.
        ///
        /// </summary>
        /// <param name="aFamilyAware">[bool] The familyAware</param>
        /// <param name="aExpectedCount">[int] The initial expectedCount</param>
        /// <param name="aDefaultValue">[IntPtr] The Default value</param>

        public LayerToBooleanWrapper(bool aFamilyAware = false, int aExpectedCount = 8, IntPtr aDefaultValue = default) :
            base(false, false)
        {
            // Only the boolean-typed implementation is created; the base constructor is bypassed.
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
        protected LayerToBooleanWrapper(bool dummy1, bool dummy2) :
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
        internal static LayerToBooleanWrapper CreateDefault()
        {
            return new LayerToBooleanWrapper(false, false);
        }
        #endregion

        #region Abstract method implementation: IBaseWrapperHelper

        /// <inheritdoc/>
        protected override IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateLayerToBooleanWrapperImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        #endregion

        #region Property accessors

        public bool GetData(TV7_LayerWrapper aKey)
        {
            return Implementation.GetData(aKey);
        }

        public void SetData(TV7_LayerWrapper aKey, bool aValue)
        {
            Implementation.SetData(aKey, aValue);
        }

        public void SetDefaultValue(bool aValue)
        {
            Implementation.SetDefaultValue(aValue);
        }
        #endregion

        #region Method wrappers

        /// <summary>
        /// With the defaults, entries are written as name=value joined by commas.
        /// </summary>
        public string SerializeToString(char nameValueSeparator = '=', char delimiter = ',')
        {
            return Implementation.SerializeToString(nameValueSeparator, delimiter);
        }

        /// <summary>
        /// aList may be any layer map; it is passed on as a plain CustomLayerHashWrapper
        /// implementation.
        /// </summary>
        public void Assign(CustomLayerHashWrapper aList)
        {
            Implementation.Assign(aList?.Implementation);
        }

        #endregion

        #region Property wrappers

        /// <summary>
        /// Property wrapper for IPCB_LayerToBooleanWrapper.Data (managed to native calls).
        /// </summary>
        /// <remarks>
        /// This property provides an interface representation similar to the native one, which uses array indexing.
        /// In managed languages, indexers are typically used for all implementations.
        /// Getter and setter methods with matching arguments are also provided (see Layer 'GetData' / SetData').
        /// </remarks>
        public LayerToBooleanWrapper._Data Data => this;

        public interface _Data
        {
            bool this[TV7_LayerWrapper aKey] { get; set; }
        }
        bool LayerToBooleanWrapper._Data.this[TV7_LayerWrapper aKey] { get => GetData(aKey); set => SetData(aKey, value); }

        public bool this[TV7_LayerWrapper aKey] { get => GetData(aKey); set => SetData(aKey, value); }
        /// <summary>
        /// Write-only because no boolean GetDefaultValue is exposed.
        /// </summary>
        public bool DefaultValue { set => SetDefaultValue(value); }
        #endregion

        #region Native implementation instance accessors

        internal new ILayerToBooleanWrapperImplementation Implementation => (ILayerToBooleanWrapperImplementation)implementation;
        #endregion
    }
}
