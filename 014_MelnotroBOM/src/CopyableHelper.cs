using System;
using JetBrains.Annotations;

namespace Melnotro.BOM
{
    /// <summary>
    /// Contains extension functions for <see cref="ICopyable{TObject}" />
    /// </summary>
    [PublicAPI]
    public static class CopyableHelper
    {
        /// <summary>
        /// Performs safe conversion of an object into an <see cref="ICopyable{T}"/> interface
        /// </summary>
        /// <typeparam name="T">object type</typeparam>
        /// <param name="obj">object</param>
        /// <returns>True if the input object is of type <see cref="ICopyable{T}" />, otherwise false</returns>
        public static bool IsCopyable<T>(this T obj) => obj is ICopyable<T>;
        
        /// <summary>
        /// Performs unsafe conversion of an object into an <see cref="ICopyable{T}"/> interface
        /// </summary>
        /// <typeparam name="T">object type</typeparam>
        /// <param name="obj">object</param>
        /// <returns>got interface or <see cref="InvalidCastException"/></returns>
        public static ICopyable<T> AsCopyable<T>(this T obj) => (ICopyable<T>)obj;
        
        /// <summary>
        /// Checks that the object is different and call <see cref="ICopyable{TObject}.Assign"/>.
        /// </summary>
        /// <param name="dstObj">assign destination object</param>
        /// <param name="srcObj">assign source object</param>
        /// <typeparam name="T">object type</typeparam>
        /// <returns>True if objects where assigned, otherwise false.</returns>
        public static bool AssignIfNotEqual<T>(this ICopyable<T> dstObj, T srcObj)
        {
            // Casts the interface back to T and calls Equals on it, so a null destination throws
            // NullReferenceException before any comparison.
            var notEqual = !((T)dstObj).Equals(srcObj);
            
            // Assign runs only when the objects differ, which lets callers use the return value to
            // decide whether to raise change notifications.
            if (notEqual)
                dstObj.Assign(srcObj);

            // True means Assign was called, and false means the source already equalled the
            // destination so nothing was touched.
            return notEqual;
        }
    }
}
