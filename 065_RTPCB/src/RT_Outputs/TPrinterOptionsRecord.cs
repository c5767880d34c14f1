using System.Runtime.InteropServices;

namespace RT_Outputs;

/// <summary>
/// Printer job options: what is printed, the page range and the number of copies.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 8)]
public struct TPrinterOptionsRecord
{
    public TPrintWhat PrintWhat;
    public TPrintRange PrintRange;
    public int PrintRangeFirst;
    public int PrintRangeLast;
    public int Copies;
}
