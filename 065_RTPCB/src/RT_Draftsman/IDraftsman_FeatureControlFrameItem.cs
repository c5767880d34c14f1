/*
 * Defines the COM interface for a feature control frame item: the shared position and size
 * getters, plus a symbol that can be read and set through TControlFrameSymbol. The lowest symbol
 * value, cfsUnknown (0), names no symbol.
 */
using System.Runtime.InteropServices;

namespace RT_Draftsman;

[ComVisible(true)]
[Guid("BCD014E6-4903-4DCC-BF50-AD2DF2E05698")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDraftsman_FeatureControlFrameItem : IDraftsman_DocumentItem
{
    int GetState_Id();
    TDrawingDocumentItemType GetState_ItemType();
    double GetState_XLocation();
    double GetState_YLocation();
    void SetState_Location(double argX, double argY);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Title();
    double GetState_XSize();
    double GetState_YSize();
    TControlFrameSymbol GetState_Symbol();
    void SetState_Symbol(TControlFrameSymbol argValue);

}
