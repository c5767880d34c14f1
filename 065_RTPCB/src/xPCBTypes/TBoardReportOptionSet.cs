/*
 * Carries a set of TBoardReportOption values as a fixed five-byte bit field that marshals inline.
 * Its set, unset, list and test operations are delegated to the shared set converter.
 */
using System.Runtime.InteropServices;

namespace xPCBTypes;

/// <summary>
/// The board report's options as a set of TBoardReportOption, one bit an option.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct TBoardReportOptionSet
{
    /// <summary>
    /// SizeConst = 5 makes the marshaller copy exactly five bytes inline. A default instance has
    /// RawData null until the constructor fills it.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
    public byte[] RawData;

    public TBoardReportOptionSet(params TBoardReportOption[] values)
    {
        RawData = Basic.SetConverter<TBoardReportOption>.SetToByteArray(values);
    }

    public void Set(TBoardReportOption value) => Basic.SetConverter<TBoardReportOption>.SetValue(value, ref RawData);

    public void Unset(TBoardReportOption value) => Basic.SetConverter<TBoardReportOption>.UnsetValue(value, ref RawData);

    public TBoardReportOption[] GetValues() => Basic.SetConverter<TBoardReportOption>.ByteArrayToSet(RawData);

    public bool ContainsValue(TBoardReportOption value) => Basic.SetConverter<TBoardReportOption>.ContainsValue((byte)value, RawData);
}
