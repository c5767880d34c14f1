/*
 * Wraps a native cylinder model and adds integer Radius and Height properties to what ModelGeneric
 * and Model forward. The public constructor chains through the flag-only constructors, so this
 * class's CreateImplementation alone selects the native object. InitAfterCreation then runs on
 * that object through the cylinder interface.
 */
using Model_intf;
using System;
using System.Runtime;
using BaseImplementation_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class ModelCylinder : ModelGeneric
    {
        /// <summary>
        /// Calls ModelGeneric's protected constructor, not its public one, so no generic native
        /// object is created before the cylinder one.
        /// </summary>
        public ModelCylinder() : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        protected ModelCylinder(bool dummy1, bool dummy2) : base(false, false) {}
        internal static ModelCylinder CreateDefault()
        {
            // The returned wrapper has no native object created by this class.
            return new ModelCylinder(false, false);
        }

        private int GetProperty_Height()
        {
            return Implementation.GetProperty_Height();
        }
        private int GetProperty_Radius()
        {
            return Implementation.GetProperty_Radius();
        }
        private void SetProperty_Height(int aValue)
        {
            Implementation.SetProperty_Height(aValue);
        }
        private void SetProperty_Radius(int aValue)
        {
            Implementation.SetProperty_Radius(aValue);
        }
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateModelCylinderImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        /// <summary>
        /// Radius and Height are stored independently by the native side; no check on sign or
        /// relation is made here.
        /// </summary>
        public int Radius
        {
            get
            {
                return GetProperty_Radius();
            }
            set
            {
                SetProperty_Radius(value);
            }
        }
        public int Height
        {
            get
            {
                return GetProperty_Height();
            }
            set
            {
                SetProperty_Height(value);
            }
        }
        /// <summary>
        /// Hides ModelGeneric's Implementation; inside this class the same field is cast to
        /// IModelCylinderImplementation.
        /// </summary>
        internal IModelCylinderImplementation Implementation
        {
            get
            {
                return (IModelCylinderImplementation)implementation;
            }
        }
    }
}
