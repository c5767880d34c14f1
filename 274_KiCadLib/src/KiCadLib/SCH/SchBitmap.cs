/*
 * Bitmap with a position, scale and raw bytes; scale starts at 1.0, data starts empty and position
 * starts null.
 */
using System.Collections.Generic;

namespace KiCadLib.SCH
{
    class SchBitmap
    {
        public Pt Position { get; set; }
        public double Scale { get; set; }
        public List<byte> Data { get; set; }

        public SchBitmap()
        {
            Data = new List<byte>();
            Scale = 1.0;
        }
    }
}
