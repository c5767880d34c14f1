/*
 * Computes a 32-bit MurmurHash3-style hash with a fixed seed. The input is read in 4-byte blocks
 * in platform byte order and mixed into h1, and the 1 to 3 leftover bytes are mixed in as a tail.
 * The length is then folded in, and Fmix32 spreads the bits before the result is cast to int.
 */
using System;

namespace Melnotro.Sch.DataModel.ImageCache
{
    /// <summary>
    /// Murmur3 hash implementation.
    /// </summary>
    public class Murmur3
    {
        private const uint Seed = 135;
        private const uint C1 = 0xcc9e2d51;
        private const uint C2 = 0x1b873593;

        public static int CalculateHash(byte[] data)
        {
            return CalculateHash(data, (uint)data.Length);
        }

        /// <summary>
        /// Only the first length bytes are hashed, so length must not exceed data.Length.
        /// </summary>
        public static int CalculateHash(byte[] data, uint length)
        {
            uint nblocks = length >> 2;
            uint h1 = Seed;
            int currentIndex = 0;

            for (uint i = nblocks; i > 0; i--)
            {
                uint k1 = BitConverter.ToUInt32(data, currentIndex);

                k1 *= C1;
                k1 = Rotl32(k1, 15);
                k1 *= C2;

                h1 ^= k1;
                h1 = Rotl32(h1, 13);
                h1 = h1 * 5 + 0xe6546b64;

                currentIndex += 4;
            }

            // nblocks now holds the byte offset of the tail. Example: length 7 gives one block,
            // offset 4 and three tail bytes, which are combined as data[6] << 16 ^ data[5] << 8 ^
            // data[4].
            nblocks <<= 2;
            uint tailValue = 0;
            uint todo = length & 3;
            if ((length & 3) == 3) tailValue ^= (uint)data[2 + nblocks] << 16;
            if (todo >= 2) tailValue ^= (uint)data[1 + nblocks] << 8;
            if (todo >= 1)
            {
                tailValue ^= data[0 + nblocks];
                tailValue *= C1;
                tailValue = Rotl32(tailValue, 15);
                tailValue *= C2;

                h1 ^= tailValue;
            }

            h1 ^= length;

            h1 = Fmix32(h1);

            return (int)h1;
        }

        private static uint Fmix32(uint h)
        {
            h ^= h >> 16;
            h *= 0x85ebca6b;
            h ^= h >> 13;
            h *= 0xc2b2ae35;
            h ^= h >> 16;

            return h;
        }

        /// <summary>
        /// Rotates x left by r bits; the callers here pass 13 or 15.
        /// </summary>
        private static uint Rotl32(uint x, byte r)
        {
            return x << r | x >> (32 - r);
        }
    }
}
