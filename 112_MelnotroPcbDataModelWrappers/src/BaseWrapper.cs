using System;
using System.Runtime.InteropServices;
using BaseImplementation_intf;
using ContainedObject_intf;
using NativeImplementationFactory_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Base class of the managed wrappers, which is used to pass control to the native dispose method.
    ///
    /// The <see cref="System.IDisposable"/> interface enables the wrapper class to pass
    /// control to the native dispose implementation to execute, through the
    /// base <see cref="BaseWrapper"/> class.
    /// </summary>
    /// <seealso cref="System.IDisposable"/>
    [ComVisible(true)]
    public abstract class BaseWrapper: System.IDisposable
    {
        /// <summary>
        /// This field is made internal just in case any derived classes might want be
        /// so access it directly. However, this should rarely be required and should
        /// most often be avoided.
        /// </summary>
        internal IBaseImplementation implementation;

        #region Constructors and destructors

        /// <summary>
        /// Wrappers are constructed only through the protected two-argument constructor; this one
        /// always throws.
        /// </summary>
        public BaseWrapper()
        {
            throw new InvalidOperationException("This constructor should never be called");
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
        protected BaseWrapper(bool dummy1, bool dummy2)
        {
        }

        /// <summary>
        /// Creates and assigns the native implementation instance during construction.
        /// </summary>
        protected void InvokeCreateImplementation()
        {
            CreateImplementation();
        }

        /// <summary>
        /// This constructor is used to create a default wrapper using default implementation.
        /// It is not meant to be used directly and is relied upon by the compatibility library.
        /// Every native derived class must also provide a similar construction function.
        /// </summary>
        internal static BaseWrapper CreateDefault()
        {
            // Only derived types provide a working CreateDefault; this base version always throws.
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Releases resources used by this class instance.
        /// </summary>
        public virtual void Dispose()
        {
            // Dispose acts on the native implementation, so calling it on a wrapper whose
            // implementation was never assigned throws NullReferenceException.
            Implementation.DoDispose(true);
        }
        #endregion
        /// <summary>
        /// Implementations must assign the implementation field and register this wrapper with it
        /// before returning, as the subclasses do.
        /// </summary>
        protected abstract IBaseImplementation CreateImplementation();

        #region Helper methods
        /// <summary>
        /// Maps a native object back to its managed wrapper; null maps to null, and a wrapper of
        /// another type throws InvalidCastException.
        /// </summary>
        internal static TResult GetManagedWrapper<TResult>(IBaseImplementation baseImplementation)
            where TResult: BaseWrapper
        {
            if (baseImplementation == null)
                return default;

            return (TResult)baseImplementation.GetOrCreateManagedWrapper();
        }

        internal static TResult GetManagedWrapper<TResult>(RT_PCB.IPCB_ClientDataHandler baseImplementation)
            where TResult: BaseWrapper
        {
            if (baseImplementation == null)
                return default;

            return (TResult)baseImplementation.GetOrCreateManagedWrapper();
        }
        #endregion

        #region Native implementation instance accessors
        /// <summary>
        /// May be required but it should be avoided.
        /// As of today, the rule is that no one directly uses Implementation to access
        /// the implementation, but rather casts it accordingly.
        /// </summary>
        internal IBaseImplementation Implementation
        {
            get { return implementation; }
            set { implementation = value; }
        }

        /// <summary>
        /// Throws InvalidCastException if the implementation is not also a client data handler.
        /// </summary>
        internal RT_PCB.IPCB_ClientDataHandler ClientDataHandler => (RT_PCB.IPCB_ClientDataHandler)Implementation;
        #endregion
    }
}
