/*
 * Holds two string constants: an ini file name and a section name.
 */
namespace RT_PcbPrint;

public class Consts
{
    public const string cPCBPrintIniFileName = "PCBPrint.Ini";

    public const string cPCBPrintIniSection = "PCBOptions";
}
