/*
 * Defines the COM interface for a note item: the shared item getters, plus an indexed list of text
 * elements that can be counted, read and rewritten one at a time.
 */
using System.Runtime.InteropServices;

namespace RT_Draftsman;

[ComVisible(true)]
[Guid("A81C143A-58F2-456A-BF64-4DA4D5416AA1")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDraftsman_NoteItem : IDraftsman_DocumentItem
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
    int GetState_ElementCount();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ElementText(int argIndex);
    void SetState_ElementText(int argIndex, [MarshalAs(UnmanagedType.BStr), In] string argValue);

}
