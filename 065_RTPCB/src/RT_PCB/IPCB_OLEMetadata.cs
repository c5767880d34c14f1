using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's embedded OLE object on the board (a smart union): its location, size and content
    /// data; it is rebuilt after an update.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_OLEMetadata : IPCB_SmartUnionObject, IPCB_Primitive
    {
        int GetState_LocationX();

        void SetState_LocationX(int argValue);

        int GetState_LocationY();

        void SetState_LocationY(int argValue);

        int GetState_Width();

        void SetState_Width(int argValue);

        int GetState_Height();

        void SetState_Height(int argValue);

        string GetState_ContentData();

        void SetState_ContentData(string argValue);

        void RebuildAfterUpdate();
    }
}
