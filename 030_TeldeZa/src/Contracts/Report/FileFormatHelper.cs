/*
 * Extension method that gives a readable label for each output file format, called as
 * format.GetFileFormatDescription().
 */
using RT_Comparison;
using RT_Comparison.Interfaces;

namespace TeldeZa.Contracts.Report
{
    public static class FileFormatHelper
    {
        public static string GetFileFormatDescription(this TCMP_OutputFileFormat format)
        {
            // Several labels differ from the enum names. For example, Graphite gives "PCB
            // Graphite" and UpverterPolyPour gives "Upverter Polygon Pour". The two
            // product-specific PCB binaries get their product names spelled out.
            switch (format)
            {
                case TCMP_OutputFileFormat.PcbBinary:
                    return "PCB Binary";
                case TCMP_OutputFileFormat.CspcbBinary:
                    return "Circuit Studio PCB Binary";
                case TCMP_OutputFileFormat.CmpcbBinary:
                    return "Circuit Maker PCB Binary";
                case TCMP_OutputFileFormat.PcbAscii:
                    return "PCB ASCII";
                case TCMP_OutputFileFormat.PcbJson:
                    return "PCB JSON";
                case TCMP_OutputFileFormat.PcbJsonLibrary:
                    return "PCB JSON Library";
                case TCMP_OutputFileFormat.PcbLibrary:
                    return "PCB Library";
                case TCMP_OutputFileFormat.SchBinary:
                    return "SCH Binary";
                case TCMP_OutputFileFormat.SchJson:
                    return "SCH JSON";
                case TCMP_OutputFileFormat.SchJsonLibrary:
                    return "SCH JSON Library";
                case TCMP_OutputFileFormat.SchAscii:
                    return "SCH ASCII";
                case TCMP_OutputFileFormat.SchLibrary:
                    return "SCH Library";
                case TCMP_OutputFileFormat.Upverter:
                    return "Upverter";
                case TCMP_OutputFileFormat.Svg:
                    return "SVG";
                case TCMP_OutputFileFormat.Graphite:
                    return "PCB Graphite";
                case TCMP_OutputFileFormat.UpverterPolyPour:
                    return "Upverter Polygon Pour";
                case TCMP_OutputFileFormat.Camtastic:
                    return "Camtastic";
                case TCMP_OutputFileFormat.Gerber:
                    return "Gerber";
                case TCMP_OutputFileFormat.Odb:
                    return "ODB";
                // Step is written in title case, unlike the upper-case labels such as SVG and ODB.
                case TCMP_OutputFileFormat.Step:
                    return "Step";
                case TCMP_OutputFileFormat.MvSvg:
                    return "MVSVG";
                // Any value without a case falls through to "Unknown", including an integer cast
                // to the enum that matches no member. A newly added format member therefore shows
                // as "Unknown" until a case is added here.
                default:
                    return "Unknown";
            }
        }
    }
}
