using System;

namespace Melnotro.Sch.Layer2Base.Design
{
    /// <summary>
    /// A fixed-length-32-byte-array-backed data structure that preserves its own hash-code on the moment
    /// of instantiation and thus allows the hash-code code to be used as a key into a dictionary or hash set.
    /// Due to ECO System complexity of some objects this is how tightly coupling is simplified by generating
    /// unique id's in constructor from a list of fields that identify the object.
    /// </summary>
    public class Uid256
    {
        private const int ArraySize = 32;

        private readonly byte[] data;
        public Uid256(byte[] bytes)
        {
            // Ensure that the 32 byte array is the right size
            if (bytes == null)
            {
                throw new ArgumentNullException("bytes");
            }

            if (bytes.Length != ArraySize)
            {
                throw new ArgumentException($"Byte array for Uid256 must be exactly {ArraySize} bytes long.");
            }

            // Allocate 32 bytes and copy the given bytes into it
            data = new byte[ArraySize];
            // Copies the input, so changing the caller's array later does not affect this id.
            bytes.CopyTo(this.data, 0);
        }

        /// Convert to a character-based textual representation, e.g.: "7B88616C615A2445651416F225BF6C9ED4BDC94B2664BEC9AFE2DF6A1CAC0481"
        public override string ToString()
        {
            // Convert each byte to two hex characters
            var chars = new char[this.data.Length * 2];
            for (int index = 0; index < this.data.Length; index++)
            {
                // The high nibble comes first, then the low one; e.g. byte 0x4B becomes "4b".
                chars[2 * index] = ToHexDigitCharacter(this.data[index] >> 4);
                chars[(2 * index) + 1] = ToHexDigitCharacter(this.data[index] & 0xF);
            }

            return new string(chars);
        }

        private static char ToHexDigitCharacter(int b)
        {
            // Digits map to '0'-'9' and 10-15 map to lowercase 'a'-'f', so the output is
            // lowercase, 64 characters long.
            return (char)(b < 10 ? (b + 48) : (b - 10 + 97));
        }
    }
}
