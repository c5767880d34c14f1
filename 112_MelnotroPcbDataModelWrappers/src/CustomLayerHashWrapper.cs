using System;
using System.Collections.Generic;
using System.Linq;
using BaseImplementation_intf;
using LayerHashWrapper_intf;
using NativeImplementationFactory_intf;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A managed wrapper for IPCB_CustomLayerHashWrapper_Instance.
    /// </summary>
    public class CustomLayerHashWrapper: BaseWrapper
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

        public CustomLayerHashWrapper(bool aFamilyAware = false, int aExpectedCount = 8, IntPtr aDefaultValue = default) :
            base(false, false)
        {
            // Derived layer maps do not chain here; each creates and initialises its own typed
            // implementation.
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
        /// This constructor is necessary to model 'layer family aware' hashes.
        /// </summary>
        /// <param name="dummy1">unused</param>
        /// <param name="dummy2">unused</param>
        protected CustomLayerHashWrapper(bool dummy1, bool dummy2) :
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
        internal static CustomLayerHashWrapper CreateDefault()
        {
            return new CustomLayerHashWrapper(false, false);
        }
        #endregion

        #region Abstract method implementation: IBaseWrapperHelper

        /// <inheritdoc/>
        protected override IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateCustomLayerHashWrapperImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        #endregion

        #region Property accessors

        protected bool GetFamilyAware()
        {
            return Implementation.GetFamilyAware();
        }

        protected void SetFamilyAware(bool aValue)
        {
            Implementation.SetFamilyAware(aValue);
        }
        #endregion

        #region Method wrappers

        public void Clear()
        {
            Implementation.Clear();
        }

        /// <summary>
        /// A null layerSet is passed through unchanged; what it selects is decided natively.
        /// </summary>
        public void CopyTo(CustomLayerHashWrapper aRight, IPCB_LayerSet layerSet = null)
        {
            Implementation.CopyTo(aRight?.Implementation, layerSet);
        }

        public void ReplicateTo(CustomLayerHashWrapper aRight, IPCB_LayerSet layerSet = null)
        {
            Implementation.ReplicateTo(aRight?.Implementation, layerSet);
        }

        public int Count()
        {
            return Implementation.Count();
        }

        public ILayerValueIterator LayerIterator()
        {
            return Implementation.LayerIterator();
        }

        public bool EqualTo(CustomLayerHashWrapper other)
        {
            return Implementation.EqualTo(other?.Implementation);
        }

        public bool Exists(TV7_LayerWrapper aLayer)
        {
            return Implementation.Exists(aLayer);
        }

        public void Remove(TV7_LayerWrapper aLayer)
        {
            Implementation.Remove(aLayer);
        }

        /// <summary>
        /// Reads into aList, not into this map; a null aList is passed on as null.
        /// </summary>
        public void SerializeFromString(CustomLayerHashWrapper aList, string aValue)
        {
            Implementation.SerializeFromString(aList?.Implementation, aValue);
        }

        public IPCB_LayerSet Keys()
        {
            return Implementation.Keys();
        }

        #endregion

        #region Property wrappers

        /// <summary>
        /// <para>Property wrapper for IPCB_CustomLayerHashWrapper_Instance property FamilyAware (managed to native calls).</para>
        /// </summary>
        ///
        /// <remarks>This property is read/write.</remarks>
        ///
        /// <value>Gets or sets an <see cref="bool"/> value.</value>
        public bool FamilyAware
        {
            get { return GetFamilyAware(); }
            set { SetFamilyAware(value); }
        }
        #endregion

        #region Native implementation instance accessors

        internal new ICustomLayerHashWrapperImplementation Implementation => (ICustomLayerHashWrapperImplementation)implementation;
        #endregion
    }
}
