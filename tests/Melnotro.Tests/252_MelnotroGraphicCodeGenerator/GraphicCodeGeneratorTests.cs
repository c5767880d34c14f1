/*
 * Checks the code generator's text output for Data Matrix and QR codes. Each code comes back as
 * rows of '1' (dark) and '0' modules, one row per line, with the symbol's width returned through
 * an out parameter. Empty text gives an empty string and a width of 0. IsValidDataMatrixString
 * checks whether the text fits, with the limit tested at 1558 characters.
 */
extern alias graphiccode;
using System;
using graphiccode::Melnotro.GraphicCodeGenerator;
using Xunit;

namespace Melnotro.Tests.GraphicCodeGenerator
{
    /// <summary>
    /// Part 252: QR and Data Matrix codes as rows of 1 (dark) and 0 modules with their width; empty
    /// text gives no code; text is checked against the largest Data Matrix symbol.
    /// </summary>
    public class GraphicCodeGeneratorTests
    {
        /// <summary>
        /// xUnit creates a new test class instance for each test, so every test gets its own
        /// generator.
        /// </summary>
        private readonly GraphicCodeGeneratorImpl generator = new GraphicCodeGeneratorImpl();

        /// <summary>
        /// Empty entries are dropped so that a trailing newline does not add an extra empty row.
        /// </summary>
        private static string[] Rows(string code) => code.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

        [Fact]
        public void Data_matrix_of_digits_is_the_standard_10x10_symbol()
        {
            // "123456": data 142 164 186, error correction 114 25 5 88 102 (ISO/IEC 16022's example).
            var code = generator.GetDataMatrixDataString("123456", out int width);

            // The width equals the number of rows and the length of each row, which is 10 for this
            // symbol.
            Assert.Equal(10, width);
            Assert.Equal(new[]
            {
                "1010101010", "1100101101", "1100000100", "1100011101", "1100001000",
                "1000001111", "1110110000", "1111011001", "1001110100", "1111111111",
            }, Rows(code));
        }

        [Fact]
        public void Qr_code_rows_have_its_width_and_start_with_the_finder()
        {
            var code = generator.GetQrDataString("HELLO", out int width);

            var rows = Rows(code);
            // Five characters fit the smallest QR symbol, which is 21 modules on each side.
            Assert.Equal(21, width);
            Assert.Equal(21, rows.Length);
            Assert.All(rows, row => Assert.Equal(21, row.Length));
            Assert.StartsWith("1111111", rows[0]);
            Assert.Equal("1000001", rows[1].Substring(0, 7));
        }

        [Fact]
        public void Empty_text_gives_no_code_and_too_long_text_is_refused()
        {
            Assert.Equal("", generator.GetQrDataString("", out int qrWidth));
            Assert.Equal(0, qrWidth);
            Assert.Equal("", generator.GetDataMatrixDataString("", out int dmWidth));
            Assert.Equal(0, dmWidth);
            // 1558 characters are accepted and one more is refused, which marks the exact edge of
            // the largest symbol.
            Assert.True(generator.IsValidDataMatrixString(new string('a', 1558)));
            Assert.False(generator.IsValidDataMatrixString(new string('a', 1559)));
        }
    }
}
