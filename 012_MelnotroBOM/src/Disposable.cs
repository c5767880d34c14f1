using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Melnotro.BOM
{
    /// <summary> Base class to simplify destruction. </summary>
    public abstract class Disposable : IDisposable
    {
        /// <summary>
        /// Marks member variables as holding a resource that must be disposed. 
        /// Can only be used on <see cref="Disposable"/> or COM objects.
        /// </summary>
        [AttributeUsage(System.AttributeTargets.Field)]
        public class UsingAttribute : Attribute
        {
        }

        /// <summary>
        /// Destructor. Automatically dispose attached resources.
        /// </summary>
        ~Disposable()
        {
            // The finalizer calls only the virtual cleanup with disposing false. Marked fields are
            // not touched here because they may already have been finalized.
            if (!disposed)
            {
                disposed = true;
                Dispose(disposing: false);
            }
        }

        /// <summary>
        /// Dispose all <see cref="UsingAttribute"/>-marked fields.
        /// </summary>
        public static void DisposeFields(object obj)
        {
            // Public and non-public instance fields of every class in the hierarchy are scanned,
            // because GetFields alone omits private fields of base types.
            foreach (var fieldInfo in GetAllFields(obj.GetType(), BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
            {
                if (!Attribute.IsDefined(fieldInfo, typeof(UsingAttribute)))
                {
                    continue;
                }

                var value = fieldInfo.GetValue(obj);

                if (value == null)
                {
                    continue;
                }

                // Objects that are neither IDisposable nor COM objects are skipped silently.
                if (value is IDisposable)
                {
                    (value as IDisposable).Dispose();
                }
                else if (value.GetType().IsCOMObject)
                {
                    // Releases one reference held by this runtime callable wrapper.
                    Marshal.ReleaseComObject(value);
                }
            }
        }

        /// <summary>
        /// Get all fields, with bindingFlags, recursively, for given type.
        /// </summary>
        /// <param name="type">Searchable type.</param>
        /// <param name="bindingFlags">Binding flags. See <see cref="BindingFlags"/>.</param>
        /// <returns>A collection of all fields of the type and its base types.</returns>
        private static IEnumerable<FieldInfo> GetAllFields(Type type, BindingFlags bindingFlags)
        {
            // Recursion ends after System.Object, whose BaseType is null.
            if (type == null)
            {
                return Enumerable.Empty<FieldInfo>();
            }

            return type.GetFields(bindingFlags).Concat(
                GetAllFields(type.BaseType, bindingFlags)
                );
        }

        /// <summary>
        /// Release resources.
        /// </summary>
        public void Dispose()
        {
            if (!disposed)
            {
                // The flag is set first, so a re-entrant call during cleanup does nothing.
                disposed = true;
                // Marked fields are released before the derived cleanup runs, so overrides must
                // not use them.
                DisposeFields(this);
                Dispose(disposing: true);
                // The finalizer is not needed once Dispose has completed.
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Clean up resources in derived class. Override this method for making custom cleanups. 
        /// </summary>
        /// <param name="disposing">Indicates whether the call came from a Dispose() method.</param>
        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// bool value set after cleanup has occured.
        /// Ensures that cleanup is only called once.
        /// </summary>
        private bool disposed;
    }
}
