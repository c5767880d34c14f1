/*
 * Stores one registered font's specification, its native font family handle and a flag marking it
 * for export, while the manager's list position supplies its id. A null name and -1 for size and
 * rotation mark an entry that has not been filled.
 */
using System;

namespace Melnotro.Sch.DataModel.FontManager.Types
{
    public class SchDataFontInfo
    {
        public SchDataFontInfo()
        {
            Name = null;
            Rotation = -1;
            Size = -1;
            Italic = false;
            Bold = false;
            UnderLine = false;
            StrikeOut = false;
            GPFontFamily = IntPtr.Zero;
            SaveFlag = false;
        }

        public string Name { get; set; }

        public int Rotation { get; set; }

        public int Size { get; set; }

        public bool Italic { get; set; }

        public bool Bold { get; set; }

        public bool UnderLine { get; set; }

        public bool StrikeOut { get; set; }

        public IntPtr GPFontFamily { get; set; }

        public bool SaveFlag { get; set; }
    }
}
