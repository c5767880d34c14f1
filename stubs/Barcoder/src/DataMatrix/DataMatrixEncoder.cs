// Stand-in for the Barcoder library (see the README's stand-ins table): only what the tree calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Barcoder.DataMatrix
{
    /// <summary>
    /// ECC 200 Data Matrix encoding (ISO/IEC 16022): the text in ASCII mode (digit pairs in one
    /// codeword, characters above 127 shifted), the smallest symbol that holds it, pad codewords,
    /// Reed-Solomon error correction per interleaved block, the standard module placement and the
    /// finder (solid left and bottom edges) and clock (alternating top and right edges) of each region.
    /// </summary>
    public static class DataMatrixEncoder
    {
        private sealed class Size
        {
            public readonly int Rows, Columns, RegionsHorizontal, RegionsVertical, EccCount, Blocks;

            public Size(int rows, int columns, int regionsHorizontal, int regionsVertical, int eccCount, int blocks)
            {
                Rows = rows; Columns = columns; RegionsHorizontal = regionsHorizontal; RegionsVertical = regionsVertical;
                EccCount = eccCount; Blocks = blocks;
            }

            public int RegionRows => (Rows - RegionsVertical * 2) / RegionsVertical;
            public int RegionColumns => (Columns - RegionsHorizontal * 2) / RegionsHorizontal;
            public int MatrixRows => RegionRows * RegionsVertical;
            public int MatrixColumns => RegionColumns * RegionsHorizontal;
            public int DataCodewords => MatrixColumns * MatrixRows / 8 - EccCount;
        }

        private static readonly Size[] Sizes =
        {
            new Size(10, 10, 1, 1, 5, 1), new Size(12, 12, 1, 1, 7, 1), new Size(14, 14, 1, 1, 10, 1), new Size(16, 16, 1, 1, 12, 1),
            new Size(18, 18, 1, 1, 14, 1), new Size(20, 20, 1, 1, 18, 1), new Size(22, 22, 1, 1, 20, 1), new Size(24, 24, 1, 1, 24, 1),
            new Size(26, 26, 1, 1, 28, 1), new Size(32, 32, 2, 2, 36, 1), new Size(36, 36, 2, 2, 42, 1), new Size(40, 40, 2, 2, 48, 1),
            new Size(44, 44, 2, 2, 56, 1), new Size(48, 48, 2, 2, 68, 1), new Size(52, 52, 2, 2, 84, 2), new Size(64, 64, 4, 4, 112, 2),
            new Size(72, 72, 4, 4, 144, 4), new Size(80, 80, 4, 4, 192, 4), new Size(88, 88, 4, 4, 224, 4), new Size(96, 96, 4, 4, 272, 4),
            new Size(104, 104, 4, 4, 336, 6), new Size(120, 120, 6, 6, 408, 6), new Size(132, 132, 6, 6, 496, 8), new Size(144, 144, 6, 6, 620, 10),
            new Size(8, 18, 1, 1, 7, 1), new Size(8, 32, 2, 1, 11, 1), new Size(12, 26, 1, 1, 14, 1), new Size(12, 36, 2, 1, 18, 1),
            new Size(16, 36, 2, 1, 24, 1), new Size(16, 48, 2, 1, 28, 1),
        };

        public static IBarcode Encode(string content)
        {
            var data = EncodeAscii(content);
            var size = Sizes.FirstOrDefault(s => s.DataCodewords >= data.Count)
                       ?? throw new ArgumentException("The text is too long for a Data Matrix symbol.", nameof(content));
            AddPadding(data, size.DataCodewords);
            var codewords = AddErrorCorrection(data.ToArray(), size);
            return new DataMatrixCode(Layout(Place(codewords, size.MatrixRows, size.MatrixColumns), size));
        }

        private static List<byte> EncodeAscii(string content)
        {
            var encoded = new List<byte>();
            for (int i = 0; i < content.Length; i++)
            {
                char c = content[i];
                if (char.IsDigit(c) && c < 128 && i + 1 < content.Length && char.IsDigit(content[i + 1]) && content[i + 1] < 128)
                {
                    encoded.Add((byte)((c - '0') * 10 + (content[i + 1] - '0') + 130));
                    i++;
                }
                else if (c > 127)
                {
                    encoded.Add(235);
                    encoded.Add((byte)(c - 127));
                }
                else
                {
                    encoded.Add((byte)(c + 1));
                }
            }
            return encoded;
        }

        // The first pad is 129; the following ones are scrambled by their 1-based position.
        private static void AddPadding(List<byte> data, int capacity)
        {
            if (data.Count < capacity)
                data.Add(129);
            while (data.Count < capacity)
            {
                int pad = 129 + 149 * (data.Count + 1) % 253 + 1;
                data.Add((byte)(pad <= 254 ? pad : pad - 254));
            }
        }

        private static readonly int[] Exp = new int[512];
        private static readonly int[] Log = new int[256];

        static DataMatrixEncoder()
        {
            int x = 1;
            for (int i = 0; i < 255; i++)
            {
                Exp[i] = x;
                Log[x] = i;
                x <<= 1;
                if (x >= 256)
                    x ^= 0x12D;
            }
            for (int i = 255; i < 512; i++)
                Exp[i] = Exp[i - 255];
        }

        private static int Multiply(int a, int b) => a == 0 || b == 0 ? 0 : Exp[Log[a] + Log[b]];

        // The data codewords of block b are those at b, b + blocks, ...; its error correction
        // codewords follow all the data, interleaved the same way.
        private static byte[] AddErrorCorrection(byte[] data, Size size)
        {
            int blocks = size.Blocks;
            int eccPerBlock = size.EccCount / blocks;
            var generator = Generator(eccPerBlock);
            var result = new byte[data.Length + size.EccCount];
            Array.Copy(data, result, data.Length);
            for (int b = 0; b < blocks; b++)
            {
                var remainder = new int[eccPerBlock];
                for (int i = b; i < data.Length; i += blocks)
                {
                    int factor = data[i] ^ remainder[0];
                    Array.Copy(remainder, 1, remainder, 0, eccPerBlock - 1);
                    remainder[eccPerBlock - 1] = 0;
                    for (int j = 0; j < eccPerBlock; j++)
                        remainder[j] ^= Multiply(factor, generator[j]);
                }
                for (int j = 0; j < eccPerBlock; j++)
                    result[data.Length + b + j * blocks] = (byte)remainder[j];
            }
            return result;
        }

        // The product of (x + 2^i) for i = 1..count, highest degree first, without its leading 1.
        private static int[] Generator(int count)
        {
            var poly = new[] { 1 };
            for (int i = 1; i <= count; i++)
            {
                var next = new int[poly.Length + 1];
                for (int j = 0; j < poly.Length; j++)
                {
                    next[j] ^= poly[j];
                    next[j + 1] ^= Multiply(poly[j], Exp[i]);
                }
                poly = next;
            }
            return poly.Skip(1).ToArray();
        }

        // The standard placement of the codewords' bits in the data region (ISO/IEC 16022, annex F).
        private static bool[,] Place(byte[] codewords, int rows, int columns)
        {
            var bits = new bool?[rows, columns];

            void Module(int row, int col, int pos, int bit)
            {
                if (row < 0)
                {
                    row += rows;
                    col += 4 - (rows + 4) % 8;
                }
                if (col < 0)
                {
                    col += columns;
                    row += 4 - (columns + 4) % 8;
                }
                bits[row, col] = (codewords[pos] & (1 << (8 - bit))) != 0;
            }

            void Utah(int row, int col, int pos)
            {
                Module(row - 2, col - 2, pos, 1); Module(row - 2, col - 1, pos, 2);
                Module(row - 1, col - 2, pos, 3); Module(row - 1, col - 1, pos, 4); Module(row - 1, col, pos, 5);
                Module(row, col - 2, pos, 6); Module(row, col - 1, pos, 7); Module(row, col, pos, 8);
            }

            void Corner1(int pos)
            {
                Module(rows - 1, 0, pos, 1); Module(rows - 1, 1, pos, 2); Module(rows - 1, 2, pos, 3); Module(0, columns - 2, pos, 4);
                Module(0, columns - 1, pos, 5); Module(1, columns - 1, pos, 6); Module(2, columns - 1, pos, 7); Module(3, columns - 1, pos, 8);
            }

            void Corner2(int pos)
            {
                Module(rows - 3, 0, pos, 1); Module(rows - 2, 0, pos, 2); Module(rows - 1, 0, pos, 3); Module(0, columns - 4, pos, 4);
                Module(0, columns - 3, pos, 5); Module(0, columns - 2, pos, 6); Module(0, columns - 1, pos, 7); Module(1, columns - 1, pos, 8);
            }

            void Corner3(int pos)
            {
                Module(rows - 3, 0, pos, 1); Module(rows - 2, 0, pos, 2); Module(rows - 1, 0, pos, 3); Module(0, columns - 2, pos, 4);
                Module(0, columns - 1, pos, 5); Module(1, columns - 1, pos, 6); Module(2, columns - 1, pos, 7); Module(3, columns - 1, pos, 8);
            }

            void Corner4(int pos)
            {
                Module(rows - 1, 0, pos, 1); Module(rows - 1, columns - 1, pos, 2); Module(0, columns - 3, pos, 3); Module(0, columns - 2, pos, 4);
                Module(0, columns - 1, pos, 5); Module(1, columns - 3, pos, 6); Module(1, columns - 2, pos, 7); Module(1, columns - 1, pos, 8);
            }

            int p = 0, r = 4, c = 0;
            do
            {
                if (r == rows && c == 0) Corner1(p++);
                if (r == rows - 2 && c == 0 && columns % 4 != 0) Corner2(p++);
                if (r == rows - 2 && c == 0 && columns % 8 == 4) Corner3(p++);
                if (r == rows + 4 && c == 2 && columns % 8 == 0) Corner4(p++);
                do
                {
                    if (r < rows && c >= 0 && bits[r, c] == null) Utah(r, c, p++);
                    r -= 2;
                    c += 2;
                } while (r >= 0 && c < columns);
                r++;
                c += 3;
                do
                {
                    if (r >= 0 && c < columns && bits[r, c] == null) Utah(r, c, p++);
                    r += 2;
                    c -= 2;
                } while (r < rows && c >= 0);
                r += 3;
                c++;
            } while (r < rows || c < columns);

            // A region whose size leaves its lower right corner empty gets a fixed pattern there.
            if (bits[rows - 1, columns - 1] == null)
            {
                bits[rows - 1, columns - 1] = bits[rows - 2, columns - 2] = true;
                bits[rows - 1, columns - 2] = bits[rows - 2, columns - 1] = false;
            }

            var placed = new bool[rows, columns];
            for (int i = 0; i < rows; i++)
                for (int j = 0; j < columns; j++)
                    placed[i, j] = bits[i, j] == true;
            return placed;
        }

        // The data region split into the symbol's regions, each framed by its finder and clock.
        private static bool[,] Layout(bool[,] placed, Size size)
        {
            var modules = new bool[size.Columns, size.Rows];
            int symbolY = 0;
            for (int y = 0; y < size.MatrixRows; y++)
            {
                if (y % size.RegionRows == 0)
                {
                    for (int x = 0; x < size.Columns; x++)
                        modules[x, symbolY] = x % 2 == 0;
                    symbolY++;
                }
                int symbolX = 0;
                for (int x = 0; x < size.MatrixColumns; x++)
                {
                    if (x % size.RegionColumns == 0)
                        modules[symbolX++, symbolY] = true;
                    modules[symbolX++, symbolY] = placed[y, x];
                    if (x % size.RegionColumns == size.RegionColumns - 1)
                        modules[symbolX++, symbolY] = y % 2 == 0;
                }
                symbolY++;
                if (y % size.RegionRows == size.RegionRows - 1)
                {
                    for (int x = 0; x < size.Columns; x++)
                        modules[x, symbolY] = true;
                    symbolY++;
                }
            }
            return modules;
        }
    }
}
