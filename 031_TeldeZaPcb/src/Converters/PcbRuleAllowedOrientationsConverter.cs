/*
 * Decodes a bit set of allowed component rotations from a component orientations rule into text.
 * An all-allowed flag returns "All" at once; otherwise each of the four angle bits is tested in
 * ascending order and its angle is appended, separated by commas.
 */
using System;
using System.Linq;
using System.Text;

using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters
{
    /// <summary>
    /// A converter of valid rotation of components in IPCB_Rule of type eRule_ComponentOrientations
    /// </summary>
    internal class PcbRuleAllowedOrientationsConverter : PcbValueConverter<int>
    {
        /// <inheritdoc/>
        public override string ToString(int value, IPcbComparisonContext context)
        {
            var result = new StringBuilder();
            // The all flag wins even when angle bits are also set, so 0b_100001 (33) gives "All",
            // not "All, 0".
            if ((value & RotationsAllAllowedBitMask) != 0)
            {
                return "All";
            }

            if ((value & Rotation0AllowedBitMask) != 0)
            {
                result.Append("0");
            }

            if ((value & Rotation90AllowedBitMask) != 0)
            {
                // A separator is written only once something is already in the builder, so the
                // result never starts with a comma.
                if (result.Length > 0)
                {
                    result.Append(", ");
                }

                result.Append("90");
            }

            if ((value & Rotation180AllowedBitMask) != 0)
            {
                if (result.Length > 0)
                {
                    result.Append(", ");
                }

                result.Append("180");
            }

            if ((value & Rotation270AllowedBitMask) != 0)
            {
                if (result.Length > 0)
                {
                    result.Append(", ");
                }
                result.Append("270");
            }

            // Example: 0b_11001 (25) sets the 0, 180 and 270 bits and gives "0, 180, 270". With no
            // recognised bit set, such as 0 or just value 4, the result is an empty string.
            return result.ToString();
        }

        /// <summary>
        /// Each mask is a single bit: 1, 2, 8, 16 and 32; value 4 is tested by none of them.
        /// </summary>
        const int Rotation0AllowedBitMask = 0b_0000000_0000_00001;
        const int Rotation90AllowedBitMask = 0b_0000000_0000_00010;
        const int Rotation180AllowedBitMask = 0b_0000000_0000_01000;
        const int Rotation270AllowedBitMask = 0b_0000000_0000_10000;
        const int RotationsAllAllowedBitMask = 0b_0000000_0001_00000;
    }
}
