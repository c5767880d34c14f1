/*
 * Reads the text-size table, a buffer of fixed-size records of which only the first count are
 * filled. Each record is decoded and then skipped to its fixed end, and after the loop the stream
 * moves past all capacity slots. Build then copies each decoded record into a BoardData.TextSize
 * in state.TextSizes.
 */
using System.Collections.Generic;
using Melnotro.Importers.Allegro.FileReader.BoardData;
using Melnotro.Importers.Allegro.FileReader.Common;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto
{
    internal class TextSize
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public int LineSpace { get; set; }
        public int PhotoWidth { get; set; }
        public int CharSpace { get; set; }
        public string Name { get; set; }
    }

    internal class TextSizesData : BaseDesignData
    {
        private List<TextSize> textSizes;

        public override void Read(ReadState state, int capacity, int count, uint tagData)
        {
            textSizes = new List<TextSize>();
            var position = state.Stream.Position;
            
            // The record size is counted in 32-bit words: 8 base words, 8 more from V172 and 1
            // more from V174. A V174 file therefore has 17 words, or 68 bytes, per record.
            int size = 2 * 4;
            if (state.V172OrAbove)
            {
                size += 8;
            }

            if (state.V174OrAbove)
            {
                size += 1;
            }

            // read data
            for (var i = 0; i < count; i++)
            {
                var incPos = state.Stream.Position;

                TextSize data = new TextSize();
                state.ReadUnknown(AlgVersion.V163, AlgVersion.V241);
                state.ReadUnknown(AlgVersion.V163, AlgVersion.V241);
                data.Height = state.ReadInt32(AlgVersion.V163, AlgVersion.V241);
                data.Width = state.ReadInt32(AlgVersion.V163, AlgVersion.V241);
                data.CharSpace = state.ReadInt32(AlgVersion.V163, AlgVersion.V241);
                data.LineSpace = state.ReadInt32(AlgVersion.V163, AlgVersion.V241);
                state.ReadUnknown(AlgVersion.V163, AlgVersion.V241);
                state.ReadUnknown(AlgVersion.V174, AlgVersion.V241);
                data.PhotoWidth = state.ReadInt32(AlgVersion.V163, AlgVersion.V241);
                data.Name = state.ReadString(AlgVersion.V172, AlgVersion.V241);

                // Jumping to the record's fixed end skips whatever the field reads left unread, so
                // each record starts at incPos + size * 4 however many bytes were actually read.
                state.Stream.Position = incPos + size * 4;
                textSizes.Add(data);
            }

            // set position past the end of the buffer
            state.Stream.Position = position + size * capacity * 4;
        }

        /// <summary>
        /// Appends one entry per decoded record to state.TextSizes, in file order.
        /// </summary>
        public override void Build(BuildState state)
        {
            foreach (TextSize textStyle in textSizes)
            {
                var textSize = new BoardData.TextSize
                {
                    Width = textStyle.Width,
                    Height = textStyle.Height,
                    LineSpace = textStyle.LineSpace,
                    PhotoWidth = textStyle.PhotoWidth,
                    CharSpace = textStyle.CharSpace,
                    Name = textStyle.Name
                };
                state.TextSizes.Add(textSize);
            }
        }
    }
}
