using System;
using System.IO;

namespace LibraryMigrator.Server.Properties
{
    /// <summary>
    /// The plug-in's texts and cursors (the first commit holds no resource file: the texts are
    /// written from their names and uses; the grid's selection cursors, a bold down arrow for columns
    /// and a bold right arrow for rows, are drawn here as cursor files at two sizes).
    /// </summary>
    internal static class Resources
    {
        public static string SourceLibraries_TreeRootName => "Source Libraries";
        public static string ComponentType_TreeRootName => "Component Types";
        public static string GridHeader_ComponentTypes => "Component Types";
        public static string GridHeader_FolderStructure => "Folder Structure";
        public static string SimpleMigration_DuplicatedModelsText => "Some models of the library have the same geometry; components will be linked to one model of each.";
        public static string SeveralCategoriesText => "The components fall into several categories; each will be imported into a folder of its own.";
        public static string DifferentFolderText => "The components will be imported into the folder '{1}', not '{0}'.";

        public static byte[] boldArrowVertLowDpi => Cursor(32, false);
        public static byte[] boldArrowVertHighDpi => Cursor(48, false);
        public static byte[] boldArrowToRightLowDpi => Cursor(32, true);
        public static byte[] boldArrowToRightHighDpi => Cursor(48, true);

        /// <summary>
        /// A two-colour cursor file of a square size: a bold arrow pointing down (or right) with its
        /// hot spot at its tip.
        /// </summary>
        private static byte[] Cursor(int size, bool toRight)
        {
            int stride = (size + 31) / 32 * 4;
            var xor = new byte[stride * size];
            var and = new byte[stride * size];
            for (int i = 0; i < and.Length; i++) and[i] = 0xFF;

            int half = size / 2, shaft = size / 8, head = size / 3;
            for (int y = 0; y < size; y++)
            {
                for (int x = 0; x < size; x++)
                {
                    // Drawn pointing down: a shaft above a triangle whose tip is at the bottom.
                    int along = toRight ? x : y, across = toRight ? y : x;
                    int fromTip = size - 1 - along;
                    bool inHead = fromTip < head && Math.Abs(across - half) <= fromTip;
                    bool inShaft = fromTip >= head && fromTip < size - 2 && Math.Abs(across - half) <= shaft;
                    if (!inHead && !inShaft) continue;
                    int row = size - 1 - y; // bottom-up rows
                    and[row * stride + x / 8] &= (byte)~(0x80 >> (x % 8));
                    bool border = Math.Abs(across - half) >= (inHead ? fromTip - 1 : shaft - 1);
                    if (!border) xor[row * stride + x / 8] |= (byte)(0x80 >> (x % 8));
                }
            }

            int hotX = toRight ? size - 1 : half, hotY = toRight ? half : size - 1;
            using var stream = new MemoryStream();
            using var writer = new BinaryWriter(stream);
            int imageSize = 40 + 8 + xor.Length + and.Length;
            writer.Write((short)0); writer.Write((short)2); writer.Write((short)1);
            writer.Write((byte)size); writer.Write((byte)size); writer.Write((byte)2); writer.Write((byte)0);
            writer.Write((short)hotX); writer.Write((short)hotY); writer.Write(imageSize); writer.Write(22);
            writer.Write(40); writer.Write(size); writer.Write(size * 2); writer.Write((short)1); writer.Write((short)1);
            writer.Write(0); writer.Write(xor.Length + and.Length); writer.Write(0); writer.Write(0); writer.Write(0); writer.Write(0);
            writer.Write(0x00000000); writer.Write(0x00FFFFFF);
            writer.Write(xor); writer.Write(and);
            writer.Flush();
            return stream.ToArray();
        }
    }
}
