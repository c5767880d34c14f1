using System;
using Melnotro.Pcb.DataModel.ImplementationAdapters;
using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.DataModel.Common
{
    /// <summary>
    /// The managed implementation of one data-model object: it is made around the object's
    /// managed wrapper and holds that wrapper and the native wrapper the host handed out for it.
    /// </summary>
    public class BaseImplementation : Disposable
    {
        public BaseImplementation()
        {
        }

        public BaseImplementation(object managedWrapper)
        {
            ObjectWrapper = managedWrapper;
        }

        /// <summary>
        /// The native wrapper made for this object, zero until one is made.
        /// </summary>
        public IntPtr NativeWrapper { get; set; }

        /// <summary>
        /// The managed wrapper (a 112 wrapper) this implementation stands behind.
        /// </summary>
        public object ObjectWrapper { get; set; }

        /// <summary>
        /// The managed implementation behind a wrapper; null when the wrapper has none or its
        /// implementation is the host's own.
        /// </summary>
        public static T ImplementationOf<T>(BaseWrapper wrapper) where T : BaseImplementation
        {
            return (wrapper?.Implementation as BaseImplementationAdapter)?.GetAdaptedObject<BaseImplementation>() as T;
        }

        /// <summary>
        /// A new object of this object's kind: a wrapper of the same class around a new
        /// implementation of the same class, joined by an adapter of the same class, as the
        /// managed implementation factory joins them.
        /// </summary>
        protected BaseWrapper CreateSameKind()
        {
            var wrapper = (BaseWrapper)Activator.CreateInstance(ObjectWrapper.GetType(),
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic,
                null, new object[] { false, false }, null);
            var implementation = (BaseImplementation)Activator.CreateInstance(GetType(), wrapper);
            var adapterType = ((BaseWrapper)ObjectWrapper).Implementation.GetType();
            wrapper.Implementation = (BaseImplementation_intf.IBaseImplementation)Activator.CreateInstance(adapterType,
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic,
                null, new object[] { implementation }, null);
            return wrapper;
        }

        protected override void Dispose(bool disposing)
        {
            NativeWrapper = IntPtr.Zero;
            ObjectWrapper = null;
            base.Dispose(disposing);
        }
    }
}
