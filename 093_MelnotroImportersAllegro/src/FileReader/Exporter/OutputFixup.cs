using System.Collections.Generic;

namespace Melnotro.Importers.Allegro.FileReader.Exporter
{
    /// <summary>
    /// OutputFixup
    /// </summary>
    public class OutputFixup
    {
        /// <summary>
        /// Item
        /// </summary>
        public class Item
        {
            /// <summary>
            /// Item Record number (major)
            /// </summary>
            public int RecordNumberMajor { get; set; }
            /// <summary>
            /// Mapped line numbers
            /// </summary>
            public int[] MappedLineNumbers { get; set; }
        }

        /// <summary>
        /// MappedItems
        /// </summary>
        public Item[] Items { get; set; }

        /// <summary>
        /// Gets or sets the PlanLineCount
        /// </summary>
        public int PlanLineCount { get; set; }

        /// <summary>
        /// Gets or sets the PlanShapeCount
        /// </summary>
        public int PlanShapeCount { get; set; }

        /// <summary>
        /// Gets or sets the round rect inversion
        /// </summary>
        public Dictionary<(int trymIdx, bool isMask), bool[]> RoundRectInversion { get; set; }
    }
}
