/*
 * Wraps a native extruded model and exposes MinZ and MaxZ as integer properties on top of the
 * ModelGeneric members. As in the other model wrappers, the public constructor creates the native
 * object through the overridden CreateImplementation and only then initialises it.
 */
using Model_intf;
using System;
using System.Runtime;
using BaseImplementation_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class ModelExtruded : ModelGeneric
    {
        /// <summary>
        /// Chains to ModelGeneric's protected constructor, so the extruded implementation is the
        /// only native object created.
        /// </summary>
        public ModelExtruded() : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        protected ModelExtruded(bool dummy1, bool dummy2) : base(false, false) {}
        internal static ModelExtruded CreateDefault()
        {
            return new ModelExtruded(false, false);
        }

        private int GetProperty_MinZ()
        {
            return Implementation.GetProperty_MinZ();
        }
        private int GetProperty_MaxZ()
        {
            return Implementation.GetProperty_MaxZ();
        }
        private void SetProperty_MinZ(int aValue)
        {
            Implementation.SetProperty_MinZ(aValue);
        }
        private void SetProperty_MaxZ(int aValue)
        {
            Implementation.SetProperty_MaxZ(aValue);
        }
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateModelExtrudedImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        /// <summary>
        /// MinZ and MaxZ are set one at a time through separate native setters; nothing here checks
        /// that MinZ stays at or below MaxZ.
        /// </summary>
        public int MinZ
        {
            get
            {
                return GetProperty_MinZ();
            }
            set
            {
                SetProperty_MinZ(value);
            }
        }
        public int MaxZ
        {
            get
            {
                return GetProperty_MaxZ();
            }
            set
            {
                SetProperty_MaxZ(value);
            }
        }
        /// <summary>
        /// Hides ModelGeneric's Implementation with a cast to IModelExtrudedImplementation.
        /// </summary>
        internal IModelExtrudedImplementation Implementation
        {
            get
            {
                return (IModelExtrudedImplementation)implementation;
            }
        }
    }
}
