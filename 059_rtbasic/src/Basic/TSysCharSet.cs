using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Basic
{
    /// <summary>
    /// A structure that converts Delphi's Set of AnsiChar in Mapped Memory Record to a .NET data structure.
    /// This structure does not have a constructor that accepts the number of characters as its parameter.
    /// </summary>
    public struct TSysCharSet
    {
        /// <summary>
        /// The raw data that represents the Sys Char Set.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] RawData;

        /// <summary>
        /// Initialize a new instance of the structure specifying a group of Char instances to be part of the Sys Char Set.
        /// </summary>
        /// <param name="values">The values that is part of the set.</param>
        public TSysCharSet(params char[] values)
            : this()
        {
            // Thirty-two bytes give 256 bits, one for each possible byte value.
            this.RawData = new byte[32];
            foreach (char x in values)
            {
                // The cast keeps only the low eight bits of the char. For 'A' (65) this sets byte
                // 8 with mask 0x02.
                this.RawData[ByteIndex((byte)x)] |= ByteMask((byte)x);
            }
        }

        /// <summary>
        /// Allows setting a character to be part of the set.
        /// </summary>
        /// <param name="value">The character to include in the set.</param>
        /// <remarks>If the value is already included in the set, its doesn't increment the count.</remarks>
        public void Set(char value)
        {
            // A default-constructed struct has no storage, so the array is allocated on first use.
            if (this.RawData == null)
            {
                this.RawData = new byte[32];
            }
            byte b = (byte)value;
            this.RawData[ByteIndex(b)] |= ByteMask(b);
        }

        /// <summary>
        /// Gets an array of Chars containing all the values contained in this set.
        /// </summary>
        /// <returns>An array of Chars with the values that are part of the set.</returns>
        public char[] GetValues()
        {
            if (this.RawData == null)
                return new char[0];

            List<char> list = new List<char>();
            // Every bit from 0 to 255 is scanned, so the result comes out in ascending character
            // order.
            for (int i = 0; i <= 255; i++)
            {
                if ((this.RawData[ByteIndex(i)] & ByteMask(i)) != 0)
                    list.Add((char)i);
            }
            return list.ToArray();
        }

        /// <summary>
        /// Compares this set against ther TSysCharSet and returns if they both contain the sameset of vlaues.
        /// </summary>
        /// <param name="obj">The object to compare.</param>
        /// <returns>True if both sets contains the same values.</returns>
        public override bool Equals(object obj)
        {
            // Two sets are equal only when their byte arrays match in length and in every byte.
            if (!(obj is TSysCharSet))
            {
                return false;
            }
            TSysCharSet c = (TSysCharSet)obj;
            if (this.RawData == null || c.RawData == null)
            {
                return this.RawData == c.RawData;
            }
            if (this.RawData.Length != c.RawData.Length)
            {
                return false;
            }
            for (int i = 0; i < this.RawData.Length; i++)
            {
                if (this.RawData[i] != c.RawData[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the hash code of this instance.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            // The hash is taken from the byte contents, so sets that Equals reports as equal give
            // the same hash; a default-constructed set hashes to 0.
            return this.RawData == null ? 0 : Convert.ToBase64String(this.RawData).GetHashCode();
        }

        /// <summary>
        /// Gets a value indicating if the set is allocated.
        /// </summary>
        public bool Allocated
        {
            get
            {
                return RawData != null;
            }
        }

        /// <summary>
        /// Implicit conversion between other types
        /// </summary>
        /// <param name="source">The item to convert</param>
        /// <returns>The converted item</returns>
        public static implicit operator TSysCharSet(SetWrapper<char> source)
        {
            var converted = new TSysCharSet();
            // This copies the array reference, not the bytes, so later changes made through either
            // value show in both.
            converted.RawData = source.RawData;
            return converted;
        }

        /// <summary>
        /// Bit n lives in bit n % 8 of byte n / 8.
        /// </summary>
        private static int ByteIndex(int index)
        {
            return index / 8;
        }

        /// <summary>
        /// This is the bit offset of the byte that holds bit n. For n = 10 it is 8.
        /// </summary>
        private static int ByteShift(int index)
        {
            return (8 * (index / 8));
        }

        private static byte ByteMask(int index)
        {
            return (byte)(1 << (((index % 8))));
        }

        /// <summary>
        /// Places the byte mask at its offset in a packed integer. For n = 10: 0x04 &lt;&lt; 8 =
        /// 0x400, which is bit 10.
        /// </summary>
        private static int Int32Mask(int index)
        {
            return (ByteMask(index) << (ByteShift(index)));
        }

        private static long Int64Mask(int index)
        {
            return ((long)ByteMask(index) << ByteShift(index));
        }
    }
}
