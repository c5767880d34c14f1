using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface ITemplate (implemented by the schematic data model's SchTemplate).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITemplate : IGraphicalObject
    {
        void SetState_FileName(string value);
        string GetState_FileName();
        string GetRevisionGuid();
        string GetVaultGuid();
    }
}
