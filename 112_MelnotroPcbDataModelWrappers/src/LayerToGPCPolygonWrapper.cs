using System;
using System.Linq;
using BaseImplementation_intf;
using LayerHashWrapper_intf;
using NativeImplementationFactory_intf;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A managed wrapper for IPCB_LayerToGPCPolygonWrapper_Instance.
    /// </summary>
    public class LayerToGPCPolygonWrapper: CustomLayerHashWrapper, LayerToGPCPolygonWrapper._Data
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

        public LayerToGPCPolygonWrapper(bool aFamilyAware = false, int aExpectedCount = 8, IntPtr aDefaultValue = default) :
            base(false, false)
        {
            // Only the polygon-typed implementation is created; the base constructor is bypassed.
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
        protected LayerToGPCPolygonWrapper(bool dummy1, bool dummy2) :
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
        internal static LayerToGPCPolygonWrapper CreateDefault()
        {
            return new LayerToGPCPolygonWrapper(false, false);
        }
        #endregion

        #region Abstract method implementation: IBaseWrapperHelper

        /// <inheritdoc/>
        protected override IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateLayerToGPCPolygonWrapperImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        #endregion

        #region Property accessors

        public IPCB_GeometricPolygon GetData(TV7_LayerWrapper aKey)
        {
            return Implementation.GetData(aKey);
        }

        /// <summary>
        /// The polygon reference is forwarded as is; the native side decides whether it is copied.
        /// </summary>
        public void SetData(TV7_LayerWrapper aKey, IPCB_GeometricPolygon aValue)
        {
            Implementation.SetData(aKey, aValue);
        }

        public void SetDefaultValue(IPCB_GeometricPolygon aValue)
        {
            Implementation.SetDefaultValue(aValue);
        }
        #endregion

        #region Property wrappers

        /// <summary>
        /// Property wrapper for IPCB_LayerToGPCPolygonWrapper.Data (managed to native calls).
        /// </summary>
        /// <remarks>
        /// This property provides an interface representation similar to the native one, which uses array indexing.
        /// In managed languages, indexers are typically used for all implementations.
        /// Getter and setter methods with matching arguments are also provided (see Layer 'GetData' / SetData').
        /// </remarks>
        public LayerToGPCPolygonWrapper._Data Data => this;

        public interface _Data
        {
            IPCB_GeometricPolygon this[TV7_LayerWrapper aKey] { get; set; }
        }
        IPCB_GeometricPolygon LayerToGPCPolygonWrapper._Data.this[TV7_LayerWrapper aKey] { get => GetData(aKey); set => SetData(aKey, value); }

        public IPCB_GeometricPolygon this[TV7_LayerWrapper aKey] { get => GetData(aKey); set => SetData(aKey, value); }
        /// <summary>
        /// Write-only because no polygon GetDefaultValue is exposed.
        /// </summary>
        public IPCB_GeometricPolygon DefaultValue { set => SetDefaultValue(value); }
        #endregion

        #region Native implementation instance accessors

        internal new ILayerToGPCPolygonWrapperImplementation Implementation => (ILayerToGPCPolygonWrapperImplementation)implementation;
        #endregion
    }
}
