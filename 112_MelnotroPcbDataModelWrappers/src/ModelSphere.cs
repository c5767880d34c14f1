/*
 * Wraps a native sphere model with a single integer Radius. It is created and initialised in the
 * same two steps as the other ModelGeneric subclasses: the native object first, then
 * InitAfterCreation.
 */
using Model_intf;
using System;
using System.Runtime;
using BaseImplementation_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class ModelSphere : ModelGeneric
    {
        /// <summary>
        /// Chaining to ModelGeneric's protected constructor keeps a generic native object from
        /// being created before the sphere one.
        /// </summary>
        public ModelSphere() : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        protected ModelSphere(bool dummy1, bool dummy2) : base(false, false) {}

        /// <summary>
        /// The wrapper returned here has no native object created by this class. Radius and the
        /// inherited members need the implementation field to be set first.
        /// </summary>
        internal static ModelSphere CreateDefault()
        {
            return new ModelSphere(false, false);
        }

        private int GetProperty_Radius()
        {
            return Implementation.GetProperty_Radius();
        }
        private void SetProperty_Radius(int aValue)
        {
            Implementation.SetProperty_Radius(aValue);
        }
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateModelSphereImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }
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
        /// <summary>
        /// Within this class the shared field is seen as IModelSphereImplementation.
        /// </summary>
        internal IModelSphereImplementation Implementation
        {
            get
            {
                return (IModelSphereImplementation)implementation;
            }
        }
    }
}
