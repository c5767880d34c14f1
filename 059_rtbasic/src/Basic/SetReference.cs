using System;
using System.Runtime.InteropServices;

namespace Basic
{
    /// <summary>
    /// An IDisposable class that converts a Delphi Set type to a native pointer.
    /// </summary>
    /// <typeparam name="T">The type of the enumerated type.</typeparam>
    public class SetReference<T> : IDisposable where T: struct, IConvertible
    {
        /// <summary>
        /// True also means there is nothing to free, which is the case for sets packed into the
        /// pointer value.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Gets the pointer to the unmanaged codes.
        /// </summary>
        public IntPtr Pointer
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the values stored in the Pointer.
        /// </summary>
        /// <param name="pointer">The pointer to get the value from.</param>
        /// <returns>An array that contains all the values in the pointer.</returns>
        public static T[] GetValues(IntPtr pointer)
        {
            // Sets wider than a pointer are passed by address. Smaller ones are carried as bits
            // inside the pointer value itself.
            if (SetConverter<T>.SetSize > IntPtr.Size)
            {
                // for sets that don't fit in a pointer, you need to get the values from the real byte array
                byte[] data = new byte[SetConverter<T>.SetSize];
                Marshal.Copy(pointer, data, 0, SetConverter<T>.SetSize);

                return SetConverter<T>.ByteArrayToSet(data);
            }

            // On 64-bit processes all eight bytes of the pointer hold set bits. On 32-bit
            // processes only four do.
            if (IntPtr.Size != 4)
            {
                return SetConverter<T>.Int64ToSet(pointer.ToInt64());
            }
            else
            {
                return SetConverter<T>.Int32ToSet(pointer.ToInt32());
            }
        }

        /// <summary>
        /// Initialies a new instance of the SetReference type and includes to the set the values specified as parameters.
        /// </summary>
        /// <param name="values">The enum values to initialize the set.</param>
        public SetReference(params T[] values)
        {
            if (SetConverter<T>.SetSize > IntPtr.Size)
            {
                // for sets that don't fit in a pointer, allocate a new array
                byte[] data = SetConverter<T>.SetToByteArray(values);

                // This block belongs to this instance and is released by Dispose or by the
                // finalizer.
                this.Pointer = Marshal.AllocCoTaskMem(SetConverter<T>.SetSize);
                Marshal.Copy(data, 0, this.Pointer, SetConverter<T>.SetSize);
                // False means the co-task memory is still pending release.
                this.disposed = false;
                return;
            }

            // Here the pointer holds the set bits and is not an address.
            this.Pointer = (IntPtr.Size == 4)
                            ? new IntPtr(SetConverter<T>.SetToInt32(values))
                            : new IntPtr(SetConverter<T>.SetToInt64(values));


            // Marking it disposed stops Dispose from passing a bit pattern to FreeCoTaskMem.
            this.disposed = true;
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="SetReference{T}"/> class.
        /// </summary>
        ~SetReference()
        {
            // This frees the co-task memory if Dispose was never called.
            Dispose(false);
        }

        /// <summary>
        /// Frees the pointer stored in the Pointer property.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Invokes the Dispose method.
        /// </summary>
        /// <param name="disposing">Indicates that the dispose was requested by the method and not by the Garbage collector.</param>
        protected virtual void Dispose(bool disposing)
        {
            // This check prevents a double free and skips values that were never allocated.
            if(disposed)
            {
                return;
            }

            Marshal.FreeCoTaskMem(Pointer);
            disposed = true;
        }
    }
}
