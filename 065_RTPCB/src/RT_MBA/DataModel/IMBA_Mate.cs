using System.Runtime.InteropServices;
using RT_MBA.Types;

namespace RT_MBA.DataModel;

/// <summary>
/// A mate between two objects of the MBA document: its id, the two objects it joins, its type,
/// offsets, orientation and rotation.
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_Mate : IMBA_CoreObjectDataModel {
    int GetMateID();
    void SetMateID(int value);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetObject1Name();
    void SetObject1Name([MarshalAs(UnmanagedType.BStr)] string value);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetObject2Name();
    void SetObject2Name([MarshalAs(UnmanagedType.BStr)] string value);
    TMBAMateType GetMateType();
    void SetMateType(TMBAMateType value);
    int GetXOffset();
    void SetXOffset(int value);
    int GetYOffset();
    void SetYOffset(int value);
    int GetZOffset();
    void SetZOffset(int value);
    TMBAMateOrientation GetMateOrientation();
    void SetMateOrientation(TMBAMateOrientation value);
    double GetRotation();
    void SetRotation(double value);
}
