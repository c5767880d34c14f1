using System;
using System.Runtime.InteropServices;

namespace Basic
{

    /// <summary>
    /// A helper struct to convert Pascal Set types into .NET Memory addressed structures.
    /// </summary>
    /// <typeparam name="T">The type of the enum that is required by the native function.</typeparam>
    [StructLayout(LayoutKind.Sequential)]
    public struct SetWrapper<T> where T: struct, IConvertible
    {
        /// <summary>
        /// This stays null for a default struct or one made by Create until a value is set. Copying
        /// the struct copies only this reference, so the copies share one array.
        /// </summary>
        private byte[] rawData;

        /// <summary>
        /// Creates a new instance of the SetWrapper
        /// </summary>
        public static SetWrapper<T> Create()
        {
            // Returns an empty set with no storage allocated, so Allocated is false.
            return new SetWrapper<T>();
        }

        /// <summary>
        /// Implicitly converts this set to a raw array of bytes.
        /// </summary>
        /// <param name="set">The set being converted to an array of bytes.</param>
        /// <returns>The raw bytes that represents this set.</returns>
        public static implicit operator byte[](SetWrapper<T> set)
        {
            // Returns the internal array itself, not a copy, and it can be null.
            return set.RawData;
        }

        /// <summary>
        /// Initializes a new instance of a set and includes all the values specified in the parameter list.
        /// </summary>
        /// <param name="values">A list of values to be included in the set.</param>
        public SetWrapper(params T[] values)
        {
            this.rawData = SetConverter<T>.SetToByteArray(values);
        }

        /// <summary>
        /// Includes the specified value in the set.
        /// </summary>
        /// <param name="value">The value to include in the set.</param>
        public void Set(T value)
        {
            // The array is passed by ref so the converter can allocate it or replace it.
            SetConverter<T>.SetValue(value, ref this.rawData);
        }

        /// <summary>
        /// Gets an array with all the enum values that are part of the set.
        /// </summary>
        /// <returns>An array of Enum with the values of that are included in the set.</returns>
        public T[] GetValues()
        {
            return SetConverter<T>.ByteArrayToSet(this.rawData);
        }

        /// <summary>
        /// Gets the raw data that represents this Set.
        /// </summary>
        public byte[] RawData
        {
            get { return this.rawData; }
        }

        /// <summary>
        /// Gets a value indicating if the set is allocated.
        /// </summary>
        public bool Allocated
        {
            get
            {
                return rawData != null;
            }
        }
    }
}
