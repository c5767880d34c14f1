using RT_Comparison;
using RT_Comparison.Interfaces;

namespace TeldeZa.Contracts.Report
{
    /// <summary>
    /// Readable names for output formats, used in reports.
    /// </summary>
    public static class FileFormatHelper
    {
        /// <summary>
        /// Any format without a case, including values added to the enum later, returns "Unknown"
        /// rather than throwing.
        /// </summary>
        public static string GetFileFormatDescription(this TCMP_OutputFileFormat format)
        {
            switch (format)
            {
                case TCMP_OutputFileFormat.eOutputFile_PCB:
                    return "PCB Binary";
                case TCMP_OutputFileFormat.eOutputFile_CSPCB:
                    return "Circuit Studio PCB Binary";
                case TCMP_OutputFileFormat.eOutputFile_CMPCB:
                    return "Circuit Maker PCB Binary";
                case TCMP_OutputFileFormat.eOutputFile_PCBASCII:
                    return "PCB ASCII";
                case TCMP_OutputFileFormat.eOutputFile_PCBJSON:
                    return "PCB JSON";
                case TCMP_OutputFileFormat.eOutputFile_PCBJSONLIB:
                    return "PCB JSON Library";
                case TCMP_OutputFileFormat.eOutputFile_PCBLIB:
                    return "PCB Library";
                case TCMP_OutputFileFormat.eOutputFile_SCH:
                    return "SCH Binary";
                case TCMP_OutputFileFormat.eOutputFile_SCHJSON:
                    return "SCH JSON";
                case TCMP_OutputFileFormat.eOutputFile_SCHJSONLIB:
                    return "SCH JSON Library";
                case TCMP_OutputFileFormat.eOutputFile_SCHASCII:
                    return "SCH ASCII";
                case TCMP_OutputFileFormat.eOutputFile_SCHLIB:
                    return "SCH Library";
                case TCMP_OutputFileFormat.eOutputFile_Upverter:
                    return "Upverter";
                case TCMP_OutputFileFormat.eOutputFile_SVG:
                    return "SVG";
                case TCMP_OutputFileFormat.eOutputFile_PCB_Graphite:
                    return "PCB Graphite";
                case TCMP_OutputFileFormat.eOutputFile_Upverter_PolygonPour:
                    return "Upverter Polygon Pour";
                case TCMP_OutputFileFormat.eOutputFile_Camtastic:
                    return "Camtastic";
                case TCMP_OutputFileFormat.eOutputFile_Gerber:
                    return "Gerber";
                case TCMP_OutputFileFormat.eOutputFile_ODB:
                    return "ODB";
                case TCMP_OutputFileFormat.eOutputFile_Step:
                    return "Step";
                case TCMP_OutputFileFormat.eOutputFile_Binary_MVSVG:
                    return "MVSVG";
                default:
                    return "Unknown";
            }
        }
    }
}
