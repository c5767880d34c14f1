using System;
using System.Runtime.InteropServices;

namespace RT_Draftsman
{
    /// <summary>
    /// Item of a drawing document: id, kind, title, location and size. The derived item interfaces repeat these members first, in this order.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDraftsman_DocumentItem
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
    }
}
