/*
 * Carries one text item with its value, X and Y position, size, and bold and italic flags. The
 * constructor takes all six at once, and every property stays writable afterwards.
 */
using System;

namespace KiCadLib.SCH
{
    class KiCadFrameText
    {
        #region Properties......................................................
        public string Value { get; set; }
        public double PosX { get; set; }
        public double PosY { get; set; }
        public Double Size { get; set; }
        public Boolean Bold { get; set; }
        public Boolean Italics { get; set; }

        #endregion

        #region Constructor.....................................................
        public KiCadFrameText(String value, Double posX, Double posY,
            Double size, Boolean bold, Boolean italics)
        {
            Value = value;
            PosX = posX;
            PosY = posY;
            Size = size;
            Bold = bold;
            Italics = italics;
        }
        #endregion
    }
}
