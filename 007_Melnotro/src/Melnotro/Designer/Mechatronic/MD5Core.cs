/*
 * Computes an MD5 digest block by block. Callers pass each full 64-byte block to GetHashBlock,
 * which folds it into the running ABCDStruct they hold by ref, then call GetHashFinalBlock once
 * with the leftover bytes and the length. That call pads, hashes one or two more blocks and writes
 * A, B, C, D out as the 16-byte digest.
 */
using System;

namespace Melnotro.Designer.Mechatronic
{
    /// <summary>
    /// The MD5 transform (RFC 1321) behind MelnotroMD5: one 64-byte block at a time into the running
    /// state, and the padded final block that gives the 16-byte digest.
    /// </summary>
    internal static class MD5Core
    {
        private static readonly int[] Shifts =
        {
            7, 12, 17, 22, 7, 12, 17, 22, 7, 12, 17, 22, 7, 12, 17, 22,
            5, 9, 14, 20, 5, 9, 14, 20, 5, 9, 14, 20, 5, 9, 14, 20,
            4, 11, 16, 23, 4, 11, 16, 23, 4, 11, 16, 23, 4, 11, 16, 23,
            6, 10, 15, 21, 6, 10, 15, 21, 6, 10, 15, 21, 6, 10, 15, 21
        };

        /// <summary>
        /// Per-step additive constants, floor(|sin(i+1)| * 2^32) for i = 0..63, built once at type
        /// load.
        /// </summary>
        private static readonly uint[] Sines = CreateSines();

        private static uint[] CreateSines()
        {
            var t = new uint[64];
            for (int i = 0; i < 64; i++)
            {
                // The product stays below 2^32, so the cast through long keeps the whole value
                // before it narrows to uint.
                t[i] = (uint)(long)Math.Floor(Math.Abs(Math.Sin(i + 1)) * 4294967296.0);
            }
            return t;
        }

        /// <summary>
        /// Pads the last bytes (fewer than 64) with 0x80, zeros and the message length in bits, hashes
        /// the one or two blocks this gives and returns the digest.
        /// </summary>
        public static byte[] GetHashFinalBlock(byte[] input, int ibStart, int cbSize, ABCDStruct abcd, long len)
        {
            var working = new byte[64];
            var length = BitConverter.GetBytes(len);

            Array.Copy(input, ibStart, working, 0, cbSize);
            working[cbSize] = 0x80;

            // The length needs bytes 56 to 63. With cbSize = 55 the 0x80 lands at 55 and the
            // length still fits. With cbSize = 60 it doesn't, so that block is hashed zero-padded
            // and a fresh zero block carries the length.
            if (cbSize < 56)
            {
                Array.Copy(length, 0, working, 56, 8);
                GetHashBlock(working, ref abcd, 0);
            }
            else
            {
                GetHashBlock(working, ref abcd, 0);
                working = new byte[64];
                Array.Copy(length, 0, working, 56, 8);
                GetHashBlock(working, ref abcd, 0);
            }

            var output = new byte[16];
            Array.Copy(BitConverter.GetBytes(abcd.A), 0, output, 0, 4);
            Array.Copy(BitConverter.GetBytes(abcd.B), 0, output, 4, 4);
            Array.Copy(BitConverter.GetBytes(abcd.C), 0, output, 8, 4);
            Array.Copy(BitConverter.GetBytes(abcd.D), 0, output, 12, 4);
            return output;
        }

        /// <summary>Hashes the 64 bytes of input from ibStart into the state.</summary>
        public static void GetHashBlock(byte[] input, ref ABCDStruct abcd, int ibStart)
        {
            var x = new uint[16];
            for (int i = 0; i < 16; i++)
            {
                // Sixteen 32-bit words are read from ibStart in BitConverter's byte order.
                x[i] = BitConverter.ToUInt32(input, ibStart + i * 4);
            }

            uint a = abcd.A, b = abcd.B, c = abcd.C, d = abcd.D;
            for (int i = 0; i < 64; i++)
            {
                uint f;
                int g;
                // Four rounds of sixteen steps, each with its own mixing function and word order,
                // e.g. step 17 reads x[(5*17+1)%16] = x[6].
                if (i < 16)
                {
                    f = (b & c) | (~b & d);
                    g = i;
                }
                else if (i < 32)
                {
                    f = (d & b) | (~d & c);
                    g = (5 * i + 1) % 16;
                }
                else if (i < 48)
                {
                    f = b ^ c ^ d;
                    g = (3 * i + 5) % 16;
                }
                else
                {
                    f = c ^ (b | ~d);
                    g = (7 * i) % 16;
                }

                uint sum = a + f + Sines[i] + x[g];
                a = d;
                d = c;
                c = b;
                // The sum is rotated left by Shifts[i] and added to b, while a, c and d shift one
                // place.
                b += (sum << Shifts[i]) | (sum >> (32 - Shifts[i]));
            }

            // The block's result is added to the state, so successive blocks chain.
            abcd.A += a;
            abcd.B += b;
            abcd.C += c;
            abcd.D += d;
        }
    }
}
