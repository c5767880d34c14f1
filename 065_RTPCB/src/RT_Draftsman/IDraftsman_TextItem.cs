/*
 * Defines the COM interface for a text item: the shared id, type, location, title and size
 * getters, plus its text string. The text is read and written as a BSTR, and on writes it is
 * passed in only.
 */
using System.Runtime.InteropServices;

namespace RT_Draftsman;

[ComVisible(true)]
[Guid("8B9C37BC-82F2-4A23-A76B-D87B94B39905")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDraftsman_TextItem : IDraftsman_DocumentItem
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
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Text();
    void SetState_Text([MarshalAs(UnmanagedType.BStr), In] string argValue);

}
