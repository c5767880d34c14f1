using System;


namespace Melnotro.Sch.Base.Utils
{
    /// <summary>
    /// Simple container to wrap a COM object with ownership semantics.
    /// NOTE!
    /// The class is not intended to be used directly from the Melnotro side. Use only for the Melnotro.Sch.*.dll
    /// assemblies.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ComWrapper<T> : IDisposable
    {
        /// <summary>
        /// Create new instance and assign a new value.
        /// </summary>
        /// <param name="value">Value.</param>
        public ComWrapper(T value)
        {            
            Value = value;
        }
        private bool disposed;
        /// <summary>
        /// Wrapped T value. 
        /// </summary>
        public T Value { get; private set; }
        
        /// <summary>
        /// Release comObject reference.        
        /// </summary>        
        public void Dispose()
        {
            // The disposed flag makes a second Dispose do nothing.
            if (!disposed)
            {
                disposed = true;
                Edp.Classes.Utils.ComObjectReleaser.ReleaseComObject(Value);                
                Value = default;
            }
        }

    }


    /// <summary>
    /// Simple container to wrap a COM object with possible to set owner COM object. 
    /// The owner will be released when trying to release Value in Dispose method.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ComWrapperExt<T> : IDisposable
    {
        private readonly bool isOwnerComObject;
        /// <summary>
        /// Create new instance and assign a new value.
        /// </summary>
        /// <param name="value">Value.</param>
        /// <param name="owner">Owner of the wrapped value.</param>
        /// <param name="ignoreWarning"></param>
        public ComWrapperExt(T value, object owner, bool ignoreWarning = false)
        {
            // A null value leaves Value unset and isOwnerComObject false, so Dispose releases
            // nothing.
            if (value != null)
            {
                Value = value;
                // A null owner counts as a COM owner and so sets the flag passed to the releaser.
                // A non-COM owner clears it.
                isOwnerComObject = owner == null || System.Runtime.InteropServices.Marshal.IsComObject(owner);
            }
        }
        private bool disposed;
        /// <summary>
        /// Wrapped T value. 
        /// </summary>
        public T Value { get; private set; }
        
        /// <summary>
        /// Release comObject reference and also owner object if isOwner is set to true.     
        /// </summary>        
        public void Dispose()
        {
            // Because Value is checked here, a wrapper around null is never marked disposed.
            if (!disposed && Value != null)
            {
                disposed = true;
                Edp.Classes.Utils.ComObjectReleaser.ReleaseComObject(Value, isOwnerComObject);
                Value = default;
            }
        }
    }
}
