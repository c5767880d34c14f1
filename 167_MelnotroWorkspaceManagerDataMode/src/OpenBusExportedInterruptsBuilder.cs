/*
 * Splits a comma-separated hex string into an exported mask, a kinds value and a polarity value
 * when constructed. It reads the export type of interrupt number index from two bits of the
 * exported mask.
 */
using System;
using System.Linq;
using RT_Workspace;
using RT_ClientServerInterface;
using DXP;
using EDP;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Helper class to build Exported Interrupts HEX+Types+Polarity strings
    /// </summary>
    class OpenBusExportedInterruptsBuilder
    {
        /// <param name="aEncodedString">x16 of Exported | x8 of Kinds | x8 of Polarity</param>
        public OpenBusExportedInterruptsBuilder(string aEncodedString)
        {
            // Decoding happens once, in the constructor, so the fields are fixed for the object's
            // life.
            DecodeString(
                aEncodedString,
                out fExported,
                out fKinds,
                out fPolarity);
        }

        private void EncodeString(out string aEncodedString, long aExported, uint aKinds, uint aPolarity)
        {
            // Fixed widths are used: exported 5, kinds 1 and polarity 0 give
            // "0000000000000005,00000001,00000000".
            aEncodedString =
                $"{aExported:X16}" + "," + $"{aKinds:X8}" + "," + $"{aPolarity:X8}";
        }

        private void DecodeString(string aEncodedString, out long aExported, out uint aKinds, out uint aPolarity)
        {
            TStringList list = new TStringList();

            try
            {
                list.CommaText = aEncodedString;
                // With fewer than three entries, all three values become zero.
                if (list.Count < 3)
                {
                    aExported = 0L;
                    aKinds = 0u;
                    aPolarity = 0u;

                    return;
                }

                // Each field is parsed on its own, so a malformed entry zeroes only that value.
                if (!long.TryParse(list[0], System.Globalization.NumberStyles.HexNumber, null, out aExported))
                    aExported = 0L;

                if (!uint.TryParse(list[1], System.Globalization.NumberStyles.HexNumber, null, out aKinds))
                    aKinds = 0u;

                if (!uint.TryParse(list[2], System.Globalization.NumberStyles.HexNumber, null, out aPolarity))
                    aPolarity = 0u;
            }
            finally
            {
                list = null;
            }
        }

        /// <summary>
        /// Get Exported Interrupt Type by index
        /// </summary>
        public Rt_Schematic.TOpenBusInterruptExportType GetInterruptExportType(int index)
        {
            // Interrupt index uses bits 2·index and 2·index+1. Index 3 shifts by 6, so an exported
            // value of 0xC0 yields 3. The shift count of a long wraps modulo 64, so only indexes 0
            // to 31 have their own pair of bits.
            return (Rt_Schematic.TOpenBusInterruptExportType)((fExported >> (index << 1)) & 0x3);
        }

        private long fExported;

        private uint fKinds;

        private uint fPolarity;
    }
}
