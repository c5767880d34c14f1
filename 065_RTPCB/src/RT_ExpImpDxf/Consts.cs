/*
 * Named constants for DXF data: entity class names, file version codes, color indexes, text
 * attachment points and paper or model space. Only values are declared here; nothing in this class
 * checks that a number read from a file is one of them.
 */
namespace RT_ExpImpDxf
{
    public class Consts
    {
        // Object's type(s)
        public const string acDbLine = "AcDbLine";
        public const string acDbArc = "AcDbArc";
        public const string acDbCircle = "AcDbCircle";
        public const string acDbSpline = "AcDbSpline";
        public const string acDbPolyline = "AcDbPolyline";
        public const string acDbText = "AcDbText";
        public const string acDbPoint = "AcDbPoint";
        public const string acDbMText = "AcDbMText";
        public const string acDbEllipse = "AcDbEllipse";
        public const string acDbHatch = "AcDbHatch";
        public const string acDbTrace = "AcDbTrace";
        public const string acDbSolid = "AcDbSolid";
        public const string acDbRegion = "AcDbRegion";
        public const string acDbLeader = "AcDbLeader";
        public const string acDbMline = "AcDbMline";
        public const string acDb2dPolyline = "AcDb2dPolyline";
        public const string acDbWipeout = "AcDbWipeout";
        public const string acDbBlockReference = "AcDbBlockReference";
        public const string acDbMLeader = "AcDbMLeader";
        public const string acDbAttribute = "AcDbAttribute";
        /// <summary>
        /// These two are upper case, while the class names above are mixed case such as "AcDbLine",
        /// so an ordinal comparison must match that case exactly.
        /// </summary>
        public const string acDb = "ACDB";
        public const string dimension = "DIMENSION";

        // Acad version
        public const int acR12_dwg = 16777213;
        /// <summary>
        /// Each dxf code is its dwg code plus one, except in the R12 pair. Several names share a
        /// value (ac2000_* equal acR15_*, and ac2004_* equal acR18_*), so a code cannot be mapped
        /// back to a single name, and a switch using both acR15_dwg and ac2000_dwg as case labels
        /// does not compile.
        /// </summary>
        public const int acR12_dxf = 1;
        public const int acR13_dwg = 4;
        public const int acR13_dxf = 5;
        public const int acR14_dwg = 8;
        public const int acR14_dxf = 9;
        public const int acR15_dwg = 12;
        public const int acR15_dxf = 13;
        public const int acR18_dwg = 24;
        public const int acR18_dxf = 25;
        public const int ac2000_dwg = 12;
        public const int ac2000_dxf = 13;
        public const int ac2004_dwg = 24;
        public const int ac2004_dxf = 25;
        public const int ac2007_dwg = 36;
        public const int ac2007_dxf = 37;
        public const int ac2010_dwg = 48;
        public const int ac2010_dxf = 49;
        public const int ac2013_dwg = 60;
        public const int ac2013_dxf = 61;
        public const int ac1032_dwg = 316;
        public const int ac1032_dxf = 317;

        // Color table
        public const int acByBlock = 0;
        public const int acRed = 1;
        public const int acYellow = 2;
        public const int acGreen = 3;
        public const int acCyan = 4;
        public const int acBlue = 5;
        public const int acMagenta = 6;
        public const int acWhite = 7;

        // Attachment point table
        public const int acAttachmentPointTopLeft = 1;
        /// <summary>
        /// The nine points run row by row from 1, with row = (n - 1) / 3 and column = (n - 1) % 3.
        /// So 5 gives row 1, column 1, middle center, and 9 gives row 2, column 2, bottom right.
        /// </summary>
        public const int acAttachmentPointTopCenter = 2;
        public const int acAttachmentPointTopRight = 3;
        public const int acAttachmentPointMiddleLeft = 4;
        public const int acAttachmentPointMiddleCenter = 5;
        public const int acAttachmentPointMiddleRight = 6;
        public const int acAttachmentPointBottomLeft = 7;
        public const int acAttachmentPointBottomCenter = 8;
        public const int acAttachmentPointBottomRight = 9;

        // Space units
        public const int acPaperSpace = 0;
        public const int acModelSpace = 1;
    }
}
