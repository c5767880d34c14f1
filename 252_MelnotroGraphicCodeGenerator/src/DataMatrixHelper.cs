/*
 * Converts text into Data Matrix ASCII-mode codewords and checks whether that many codewords fit
 * any symbol size in a fixed table. EncodeText produces the codewords, CodeSize derives each
 * size's data capacity from its dimensions and error-correction count, and IsValidDataMatrixString
 * compares the two without building a symbol.
 */
namespace Melnotro.GraphicCodeGenerator;

internal static class DataMatrixHelper
{
    internal class CodeSize
    {
        public int Rows { get; }
        public int Columns { get; }
        public int RegionCountHorizontal { get; }
        public int RegionCountVertical { get; }
        public int EccCount { get; }
        public int BlockCount { get; }

        /// <summary>
        /// Two border modules are removed per region before dividing; for 32x32 with 2x2 regions,
        /// (32 - 4) / 2 = 14.
        /// </summary>
        public int RegionRows => (Rows - RegionCountVertical * 2) / RegionCountVertical;
        public int RegionColumns => (Columns - RegionCountHorizontal * 2) / RegionCountHorizontal;

        public int MatrixRows => RegionRows * RegionCountVertical;
        public int MatrixColumns => RegionColumns * RegionCountHorizontal;

        /// <summary>
        /// Data-area modules divided by 8 bits per codeword, minus error-correction codewords; for
        /// 10x10, 8 * 8 / 8 - 5 = 3; for 8x18, 6 * 16 / 8 - 7 = 5.
        /// </summary>
        public int DataCodewords => MatrixColumns * MatrixRows / 8 - EccCount;


        public CodeSize(int rows,
            int columns,
            int regionCountHorizontal,
            int regionCountVertical,
            int eccCount,
            int blockCount)
        {
            Rows = rows;
            Columns = columns;
            RegionCountHorizontal = regionCountHorizontal;
            RegionCountVertical = regionCountVertical;
            EccCount = eccCount;
            BlockCount = blockCount;
        }
    }

    internal static readonly CodeSize[] CodeSizes =
    {
        new(10, 10, 1, 1, 5, 1), new(12, 12, 1, 1, 7, 1),
        new(14, 14, 1, 1, 10, 1), new(16, 16, 1, 1, 12, 1),
        new(18, 18, 1, 1, 14, 1), new(20, 20, 1, 1, 18, 1),
        new(22, 22, 1, 1, 20, 1), new(24, 24, 1, 1, 24, 1),
        new(26, 26, 1, 1, 28, 1), new(32, 32, 2, 2, 36, 1),
        new(36, 36, 2, 2, 42, 1), new(40, 40, 2, 2, 48, 1),
        new(44, 44, 2, 2, 56, 1), new(48, 48, 2, 2, 68, 1),
        new(52, 52, 2, 2, 84, 2), new(64, 64, 4, 4, 112, 2),
        new(72, 72, 4, 4, 144, 4), new(80, 80, 4, 4, 192, 4),
        new(88, 88, 4, 4, 224, 4), new(96, 96, 4, 4, 272, 4),
        new(104, 104, 4, 4, 336, 6), new(120, 120, 6, 6, 408, 6),
        new(132, 132, 6, 6, 496, 8), new(144, 144, 6, 6, 620, 10),
        new(8, 18, 1, 1, 7, 1), new(8, 32, 2, 1, 11, 1),
        new(12, 26, 1, 1, 14, 1), new(12, 36, 2, 1, 18, 1),
        new(16, 36, 2, 1, 24, 1), new(16, 48, 2, 1, 28, 1)
    };

    internal static byte[] EncodeText(string content, bool skipFnc1 = false)
    {
        var encoded = new List<byte>();

        var pos = 0;
        while (pos < content.Length)
        {
            var symb = content[pos++];
            if (symb >= '0' && symb <= '9')
            {
                // Two adjacent digits share one codeword whose value is the pair plus 130, so "42"
                // becomes 172; a lone digit falls through to the plain rule below.
                if (pos < content.Length && content[pos] >= '0' && content[pos] <= '9')
                {
                    var num = content[pos++];
                    encoded.Add((byte)((symb - '0') * 10 + (num - '0') + 130));
                    continue;
                }
            }
            else if (symb == '\xE8' && skipFnc1)
            {
                // With skipFnc1, character 232 passes through unchanged instead of taking the
                // two-codeword path.
                encoded.Add((byte)symb);
                continue;
            }
            else if (symb > 127)
            {
                // Characters above 127 take two codewords, 235 and then the code minus 127, so 'é'
                // (233) gives 235, 106.
                encoded.Add(235);
                encoded.Add((byte)(symb - 127));
                continue;
            }

            // Any other character is its code plus one, so 'A' (65) becomes 66.
            encoded.Add((byte)(symb + 1));
        }

        return encoded.ToArray();
    }

    public static bool IsValidDataMatrixString(string argDataToDataMatrix)
    {
        var encoded = EncodeText(argDataToDataMatrix);
        // Empty input encodes to zero codewords, so it always passes.
        return CodeSizes.Any(x => x.DataCodewords >= encoded.Length);
    }
}
