/*
 * Holds one sheet's position, size, timestamp, name and file fields, entry list, stroke and fill.
 * It also derives the bare file name of the sheet the Sheetfile field points to.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace KiCadLib.SCH
{
    internal class SchSheetSpec
    {
        public Pt Position { get; set; }
        public Pt Size { get; set; }
        public string Timestamp { get; set; }
        public SymField Name { get; set; } // "Sheetname" user field
        public SymField Filename { get; set; } // "Sheetfile" user field
        public List<SchSheetEntry> SheetEntries { get; set; }
        public StrokeBase Stroke { get; set; }
        public FillType Fill { get; set; }

        public string DestSheetPath
        {
            get
            {
                // A null Filename field or an empty value gives an empty string.
                var fn = Filename?.Value;
                if (String.IsNullOrEmpty(fn))
                    return String.Empty;
                // This swaps the extension to .SchDoc and then drops the directory, so
                // "sub/power.sch" becomes "power.SchDoc".
                return Path.GetFileName(Path.ChangeExtension(fn, ".SchDoc"));
            }
        }

        public SchSheetSpec() : base()
        {
            // The entry list starts empty so callers can add to it without a null check. Position,
            // Size, Timestamp, Name and Filename stay null until they are set.
            SheetEntries = new List<SchSheetEntry>();
            Stroke = null;
            Fill = FillType.None;
        }
    }
}
