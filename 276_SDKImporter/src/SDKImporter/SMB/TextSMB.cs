
namespace SDKImporter.SMB
{
    /// <summary>
    /// Represents sheet text
    /// </summary>
    internal class TextSMB : SMBBase
    {
        /// <summary>
        /// Position of the text
        /// </summary>
        public rt_basic.TLocation Position { get; }

        /// <summary>
        /// Count of the lines of the text
        /// </summary>
        public int RowCount { get; }

        /// <summary>
        /// Lines of the text
        /// </summary>
        public List<string> Text { get; }

        /// <summary>
        /// Font ID
        /// </summary>
        public int FontID { get; }

        /// <summary>
        /// Parse text
        /// </summary>
        /// <param name="node">Branch of the text</param>
        /// <param name="version">Version of text object: 1,11</param>
        public TextSMB(SMBNode node, int version = 1) : base(node)
        {
            // In layout 1 the font is field 1 of row 1; in layout 11 it is field 0 of row 2; after
            // that come position, row count, and then one text row each.
            int idx = 1;
            if (version == 11)
            {
                idx++;
                FontID = Convert.ToInt32(Data[idx][0]);
            }
            else
            {
                FontID = Convert.ToInt32(Data[idx][1]);
            }
            Position = new rt_basic.TLocation { X = SMBToMelnotro.Convert(Data[idx+1][0]), Y = SMBToMelnotro.Convert(Data[idx+1][1]) };
            RowCount = Convert.ToInt32(Data[idx+2][0]);
            Text = new List<string>();
            // RowCount comes from the file, and each text line is the first token of its row, so a
            // line with spaces keeps only its first word.
            for (int i = 0; i < RowCount; i++)
            {
                Text.Add(Data[i + idx + 3][0]);
            }
        }
    }
}
