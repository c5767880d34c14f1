using System.Collections.Generic;

namespace Rt_Schematic
{
    public partial class Consts
    {
        /// <summary>
        /// How far a sheet entry's symbol reaches into its sheet symbol, by arrow kind: one 100 mil
        /// grid step, which leaves the block of a block-and-triangle entry (two 40 mil triangles)
        /// 20 mil long.
        /// </summary>
        public static readonly IReadOnlyDictionary<TArrowKind, int> cSheetEntrySymbolWidths = new Dictionary<TArrowKind, int>
        {
            { TArrowKind.eArrowKind_BlockAndTriangle, 1000000 },
            { TArrowKind.eArrowKind_Triangle, 1000000 },
            { TArrowKind.eArrowKind_Arrow, 1000000 },
            { TArrowKind.eArrowKind_ArrowTail, 1000000 },
            { TArrowKind.eNumberedArrow, 1000000 },
        };
    }
}
