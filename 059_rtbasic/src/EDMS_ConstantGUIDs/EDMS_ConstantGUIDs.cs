/*
 * Defines interop and runtime helper types: a BSTR-marshalled map record, window-message numbers,
 * point and rectangle structs, and a generic converter that stores sets of enum values as bitmaps.
 * The set helpers treat enum value i as bit i, kept in byte i / 8 at bit i % 8, with the array
 * size taken from the enum's largest value through SetInfo. SetConverter builds arrays with
 * SetToByteArray or SetValue, combines them with Union, Except and Intersect, and reads them back
 * with ByteArrayToSet or ContainsValue. SetToInt32, SetToInt64, Int32ToSet and Int64ToSet use the
 * same bit numbering inside one integer.
 */
namespace EDMS_ConstantGUIDs
{
    /// <summary>
    /// Sequential layout with Pack = 1 keeps the marshalled fields in declared order with no
    /// padding, so the one-byte flag sits directly between the UnitLabel and ParameterTypeGUID BSTR
    /// fields.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    public struct TUnitToParameterTypeGUIDMapItemRec
    {
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public string UnitLabel;
        /// <summary>
        /// The flag is held as a byte so it marshals as a single byte; code reads and writes it
        /// through IsCaseSensitive.
        /// </summary>
        private byte isCaseSensitiveByteValue;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public string ParameterTypeGUID;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public string Description;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public string UnitName;

        /// <summary>
        /// Returns a ref bool that aliases the flag byte itself, so assigning through it changes
        /// the stored byte; UnscopedRef is what lets a struct member hand out a ref to its own
        /// field.
        /// </summary>
        public ref bool IsCaseSensitive { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)][System.Diagnostics.CodeAnalysis.UnscopedRef] get => ref System.Runtime.CompilerServices.Unsafe.As<byte, bool>(ref isCaseSensitiveByteValue); }
    }
}

namespace Basic
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class Consts
    {
        /// <summary>
        /// WM_APP (0x8000) and WM_USER (0x400) are the Windows bases for application-defined
        /// message numbers.
        /// </summary>
        public const int WM_APP = 32768;
        public const int WM_USER = 1024;
        /// <summary>
        /// The UM_ messages take consecutive offsets 1 to 14 above WM_USER; a new one needs an
        /// unused offset so two messages never share a number.
        /// </summary>
        public const int UM_COMPONENTDROPPED = WM_USER + 1;//Message
        public const int UM_FIXTABWINDOW = WM_USER + 2;//Message
        public const int UM_PAUSEPROCESS = WM_USER + 3;//Message
        public const int UM_ABORTPROCESS = WM_USER + 4;//Message
        public const int UM_LBUTTONDOWN = WM_USER + 5;//Message
        public const int UM_LBUTTONUP = WM_USER + 6;//Message
        public const int UM_MOUSEMOVE = WM_USER + 7;//Message
        public const int UM_SETDIMLEVEL = WM_USER + 8;//Message
        public const int UM_DELAYEDSHOWPANEL = WM_USER + 9;//Message
        public const int UM_HSCROLL = WM_USER + 10;//Message
        public const int UM_VSCROLL = WM_USER + 11;//Message
        public const int UM_AUTOPAN = WM_USER + 12;//Message
        public const int UM_DELAYEDPAUSE = WM_USER + 13;//Message
        public const int UM_REOPENMENU = WM_USER + 14;//Message
    }

    public struct TPoint
    {
        public int X;
        public int Y;

        public TPoint(int x, int y)
        {
            this.X = x;
            this.Y = y;
        }
    }

    /// <summary>
    /// Explicit offsets place the three naming schemes on the same four ints: Left/x1/lx at 0,
    /// Bottom/y1/ly at 4, Right/x2/hx at 8 and Top/y2/hy at 12.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Pack = 1)]
    public struct TCoordRect : IEquatable<TCoordRect>
    {
        [System.Runtime.InteropServices.FieldOffset(0)]
        public int Left;

        [System.Runtime.InteropServices.FieldOffset(4)]
        public int Bottom;

        [System.Runtime.InteropServices.FieldOffset(8)]
        public int Right;

        [System.Runtime.InteropServices.FieldOffset(12)]
        public int Top;

        [System.Runtime.InteropServices.FieldOffset(0)]
        public int x1;

        [System.Runtime.InteropServices.FieldOffset(4)]
        public int y1;

        [System.Runtime.InteropServices.FieldOffset(8)]
        public int x2;

        [System.Runtime.InteropServices.FieldOffset(12)]
        public int y2;

        [System.Runtime.InteropServices.FieldOffset(0)]
        public int lx;

        [System.Runtime.InteropServices.FieldOffset(4)]
        public int ly;

        [System.Runtime.InteropServices.FieldOffset(8)]
        public int hx;

        [System.Runtime.InteropServices.FieldOffset(12)]
        public int hy;

        /// <summary>
        /// Location1 begins at offset 0 and Location2 at offset 8, so they share storage with the
        /// ints that start there, and a write through one name shows in the other.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(0)]
        public rt_basic.TLocation Location1;

        [System.Runtime.InteropServices.FieldOffset(8)]
        public rt_basic.TLocation Location2;

        public TCoordRect(int left = 0, int top = 0, int right = 0, int bottom = 0)
        {
            this.x1 = 0;
            this.y1 = 0;
            this.x2 = 0;
            this.y2 = 0;
            this.lx = 0;
            this.ly = 0;
            this.hx = 0;
            this.hy = 0;
            // The locations are reset after the int aliases and before the arguments, because they
            // overlap those ints; writing the four arguments last keeps them from being zeroed.
            this.Location1 = default(rt_basic.TLocation);
            this.Location2 = default(rt_basic.TLocation);
            // Arguments come in left, top, right, bottom order but the fields run Left, Bottom,
            // Right, Top, so new TCoordRect(1, 2, 3, 4) gives x1 = 1, y1 = 4, x2 = 3, y2 = 2.
            this.Left = left;
            this.Top = top;
            this.Right = right;
            this.Bottom = bottom;
        }

        public bool Equals(TCoordRect other)
        {
            // x1, y1, x2 and y2 cover all four int offsets, so the result is the same whichever
            // alias names were used to fill the rectangle.
            return this.x1 == other.x1 && this.y1 == other.y1 && this.x2 == other.x2 && this.y2 == other.y2;
        }

        public override bool Equals(object obj)
        {
            if (obj is TCoordRect other) return Equals(other);
            return false;
        }

        public override int GetHashCode()
        {
            // Hashes the same four ints that Equals compares, so equal rectangles get equal
            // hashes.
            return HashCode.Combine(x1, y1, x2, y2);
        }
    }

    /// <summary>
    /// The static constructor runs once for each enum type T and caches its smallest value, its
    /// largest value and the number of bytes a bitmap needs.
    /// </summary>
    public struct SetInfo<T> where T : struct, IConvertible
    {
        public static readonly int Size;
        public static readonly int MinValue;
        public static readonly int MaxValue;

        static SetInfo()
        {
            // For an enum with no members, Min throws, so the type initializer fails.
            T[] allValues = (T[])Enum.GetValues(typeof(T));
            MinValue = allValues.Min().ToInt32(null);
            MaxValue = allValues.Max().ToInt32(null);
            // Counts the bytes from byte zero to the byte holding MaxValue, as a value's bit is
            // indexed from byte zero. For example, with min 8 and max 17 this gives 2 + 1 = 3 bytes.
            Size = (MaxValue / 8) + 1;
        }
    }

    public static class SetConverter<T> where T : struct, IConvertible
    {
        // One entry a value: an alias of another member does not take a bit of its own.
        public static readonly T[] SetValues = ((T[])Enum.GetValues(typeof(T))).Distinct().ToArray();
        public static readonly int SetSize = SetInfo<T>.Size;
        public static readonly int SetMinValue = SetInfo<T>.MinValue;
        public static readonly int SetMaxValue = SetInfo<T>.MaxValue;

        /// <summary>
        /// Starts from an all-zero array and ORs in one bit per value, so a repeated value changes
        /// nothing and no values give an empty set.
        /// </summary>
        public static byte[] SetToByteArray(params T[] values)
        {
            byte[] result = new byte[SetSize];
            foreach (var item in values)
            {
                SetValue(item, ref result);
            }

            return result;
        }

        /// <summary>
        /// Builds the inclusive range itemLow..itemHigh, for example values 3 to 10 setting bits 3
        /// through 10.
        /// </summary>
        public static byte[] SetToByteArray(T itemLow, T itemHigh)
        {
            byte[] result = new byte[SetSize];
            Include(result, itemLow, itemHigh);
            return result;
        }

        public static void Include(byte[] byteArray, T itemLow, T itemHigh)
        {
            SetRange(byteArray, itemLow.ToInt32(null), itemHigh.ToInt32(null));
        }

        private static void SetRange(byte[] data, int low, int high)
        {
            int size = data.Length;
            byte[] set = data;
            // Clamps the range to the array's bits: with 2 bytes, a high of 20 becomes 15, and a
            // negative low becomes 0.
            if (high >= (size * 8))
            {
                high = size * 8 - 1;
            }

            if (low < 0)
            {
                low = 0;
            }

            // When low is still above high after clamping, the array is left unchanged.
            if (low <= high) // might be inverted
            {
                // [low..setHigh]
                byte mask0 = (byte)(0xFF << (low % 8));
                int byte0 = (low / 8);
                // [setLow..high]
                byte mask1 = (byte)(0xFF >> (7 - (high % 8)));
                int byte1 = (high / 8);
                // byte0 is assigned rather than ORed, and byte1 is later ANDed with mask1, so bits
                // outside low..high in those two bytes end up clear; bytes outside byte0..byte1
                // keep their values.
                set[byte0] = mask0;
                for (int i = byte0 + 1; i <= byte1; i++)
                {
                    set[i] = 0xFF;
                }
                // With low 3 and high 10, byte 0 becomes 0xF8 and byte 1 becomes 0xFF & 0x07 =
                // 0x07, which is bits 3 to 10; when both ends fall in one byte, mask0 & mask1
                // leaves only the bits between them.
                set[byte1] &= mask1;
            }
        }
        /// <summary>
        /// A null result is first replaced by a new zeroed array; when one input is null, the other
        /// is copied in whole.
        /// </summary>
        public static void Union(ref byte[] result, byte[] itemLeft, byte[] itemRight)
        {
            if (result is null) result = new byte[SetSize];
            if (itemLeft is null)
                Array.Copy(itemRight, result, itemRight.Length);
            else
            if (itemRight is null)
                Array.Copy(itemLeft, result, itemLeft.Length);
            else
            {
                // The loop runs over result.Length, so both inputs must be at least that long.
                for (int i = 0; i < result.Length; i++) result[i] = (byte)(itemLeft[i] | itemRight[i]);
            }
        }

        /// <summary>
        /// With a null left side the result stays as it came in, or all-zero if it was null; with a
        /// null right side the left side is copied.
        /// </summary>
        public static void Except(ref byte[] result, byte[] itemLeft, byte[] itemRight)
        {
            if (result is null) result = new byte[SetSize];
            if (itemLeft is null)
                return;
            else
            if (itemRight is null)
                Array.Copy(itemLeft, result, itemLeft.Length);
            else
            {
                for (int i = 0; i < itemLeft.Length; i++) result[i] = (byte)(itemLeft[i] & ~itemRight[i]);
            }
        }

        /// <summary>
        /// If either side is null, the result is left as it came in, which is the empty set when it
        /// started out null.
        /// </summary>
        public static void Intersect(ref byte[] result, byte[] itemLeft, byte[] itemRight)
        {
            if (result is null) result = new byte[SetSize];
            if (itemLeft is null || itemRight is null)
                return;
            else
            {
                for (int i = 0; i < itemLeft.Length; i++) result[i] = (byte)(itemLeft[i] & itemRight[i]);
            }
        }

        /// <summary>
        /// Bit i of the integer is enum value i, so values 0 and 3 give 0b1001 = 9.
        /// </summary>
        public static int SetToInt32(T[] values)
        {
            int result = 0;
            foreach (var item in values)
            {
                byte bitPosition = item.ToByte(null);
                result |= Int32Mask(bitPosition);
            }

            return result;
        }

        public static long SetToInt64(T[] values)
        {
            long result = 0;
            foreach (var item in values)
            {
                byte bitPosition = item.ToByte(null);
                result |= Int64Mask(bitPosition);
            }

            return result;
        }

        /// <summary>
        /// Null input is read as the empty set.
        /// </summary>
        public static T[] ByteArrayToSet(byte[] rawData)
        {
            if (rawData is null)
                return new T[0];

            List<T> result = new List<T>();
            // Each set bit i is the enum value i (named once even when the enum gives it several
            // names). rawData must reach ByteIndex(SetMaxValue).
            for (int i = SetMinValue; i <= SetMaxValue; i++)
            {
                // ByteIndex: i / 8  -> which byte in the set contains the i-th bit 
                // ByteMask: 1 << (i % 8) -> which bit in the byte is the i-th bit 
                if ((rawData[ByteIndex(i)] & ByteMask(i)) != 0) result.Add((T)Enum.ToObject(typeof(T), i));
            }

            return result.ToArray();
        }

        /// <summary>
        /// The inverse of SetToInt32, but only bits from SetMinValue to SetMaxValue are tested;
        /// bits outside that range are ignored, and a set bit inside it yields value i even when no
        /// member has that number.
        /// </summary>
        public static T[] Int32ToSet(Int32 value)
        {
            List<T> result = new List<T>();
            for (int i = SetMinValue; i <= SetMaxValue; i++)
            {
                if ((value & Int32Mask(i)) != 0)
                    result.Add((T)Enum.ToObject(typeof(T), i));
            }

            return result.ToArray();
        }

        public static T[] Int64ToSet(Int64 value)
        {
            List<T> result = new List<T>();
            for (int i = SetMinValue; i <= SetMaxValue; i++)
            {
                if ((value & Int64Mask(i)) != 0)
                    result.Add((T)Enum.ToObject(typeof(T), i));
            }

            return result.ToArray();
        }

        /// <summary>
        /// A null array is first replaced by a zeroed one of SetSize bytes, and the caller gets the
        /// new array back through the ref.
        /// </summary>
        public static void SetValue(T value, ref byte[] rawData)
        {
            if (rawData == null)
                rawData = new byte[SetSize];

            int sourceBitPosition = value.ToInt32(null);
            rawData[ByteIndex(sourceBitPosition)] |= ByteMask(sourceBitPosition);
        }

        /// <summary>
        /// Clears just the value's bit; with a null array the caller gets back a new zeroed array,
        /// which already lacks the bit.
        /// </summary>
        public static void UnsetValue(T value, ref byte[] rawData)
        {
            if (rawData == null)
                rawData = new byte[SetSize];

            int bitPosition = value.ToInt32(null);
            rawData[ByteIndex(bitPosition)] &= (byte)~ByteMask(bitPosition);
        }

        public static bool ContainsValue(T value, byte[] rawData)
        {
            return ContainsValue(value.ToInt32(null), rawData);
        }

        /// <summary>
        /// A null array counts as the empty set, so every value is reported absent.
        /// </summary>
        public static bool ContainsValue(int index, byte[] rawData)
        {
            if (rawData == null)
                return false;

            return (rawData[ByteIndex(index)] & ByteMask(index)) != 0;
        }

        private static int ByteIndex(int index)
        {
            return index / 8;
        }

        private static int ByteShift(int index)
        {
            // Rounds the index down to a multiple of 8, for example 13 to 8.
            return 8 * (index / 8);
        }

        private static byte ByteMask(int index)
        {
            return (byte)(1 << (index % 8));
        }

        private static Int32 Int32Mask(int index)
        {
            // ByteMask supplies the bit within its byte and ByteShift moves it into place, so the
            // result equals 1 << index; for index 10 that is 4 << 8 = 1024.
            return ByteMask(index) << ByteShift(index);
        }

        private static Int64 Int64Mask(int index)
        {
            // The mask is widened to long before the shift so that shifts of 32 to 56 reach the
            // upper half of the 64-bit value.
            return (long)ByteMask(index) << ByteShift(index);
        }
    }
}
