/*
 * Middle layer between Model and the shape-specific wrappers. It creates a generic native model
 * when constructed directly and adds MeshPartIterator, which returns the native iterator
 * unchanged.
 */
using Model_intf;
using RT_PCB3DInterface;
using System;
using System.Runtime;
using BaseImplementation_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class ModelGeneric : Model
    {
        public ModelGeneric() : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// The cylinder, extruded and sphere wrappers chain here, so they, not ModelGeneric, pick
        /// the native object. It creates nothing, and the flags are not read.
        /// </summary>
        protected ModelGeneric(bool dummy1, bool dummy2) : base(false, false) {}
        internal static ModelGeneric CreateDefault()
        {
            return new ModelGeneric(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateModelGenericImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        public IPCB_MeshPartIterator MeshPartIterator()
        {
            return Implementation.MeshPartIterator();
        }

        /// <summary>
        /// Hides Model's Implementation with a cast to IModelGenericImplementation.
        /// </summary>
        internal IModelGenericImplementation Implementation
        {
            get
            {
                return (IModelGenericImplementation)implementation;
            }
        }
    }
}
