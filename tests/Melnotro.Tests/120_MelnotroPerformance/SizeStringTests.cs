/*
 * Tests ToSizeInBytes on size text with K, M and G suffixes, in either case and padded by spaces,
 * where unreadable text and null both give 0. Also tests how FPO_DATA's packed bit fields are laid
 * out when marshalled.
 */
using System.Runtime.InteropServices;
using Melnotro.Performance;
using Xunit;

namespace Melnotro.Tests.PerformanceWinAPI
{
    /// <summary>
    /// Sizes given as text ("4K", "2M" ...) read in binary units.
    /// </summary>
    public class SizeStringTests
    {
        [Theory]
        [InlineData("512", 512L)]
        [InlineData(" 4k ", 4096L)]
        [InlineData("2M", 2L * 1024 * 1024)]
        [InlineData("1G", 1024L * 1024 * 1024)]
        [InlineData("lots", 0L)]
        [InlineData(null, 0L)]
        public void ToSizeInBytes(string text, long expected)
        {
            // Called as an extension method, so a null text reaches it without a
            // NullReferenceException.
            Assert.Equal(expected, text.ToSizeInBytes());
        }

        [Fact]
        public void A_frame_pointer_omission_records_bit_fields_start_at_the_low_bit()
        {
            var native = Marshal.AllocHGlobal(16);
            // The 16-bit word at offset 14 of the 16-byte block: the low byte 0x13 goes to
            // cbProlog, and the high byte 0x0A gives bits 010 to cbRegs and 1 to fHasSEH, with the
            // rest 0.
            Marshal.WriteInt16(native, 14, 0x0A13);
            var fpo = Marshal.PtrToStructure<Melnotro.Performance.WinAPI.FPO_DATA>(native);
            Marshal.FreeHGlobal(native);

            Assert.Equal(new[] { 0x13, 2, 1, 0, 0 }, new[] { fpo.cbProlog, fpo.cbRegs, fpo.fHasSEH, fpo.fUseBP, fpo.cbFrame });
        }
    }
}
