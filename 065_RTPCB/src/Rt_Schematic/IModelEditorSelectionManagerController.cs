using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    /// <summary>
    /// A view the model editor hands its pin selection manager to (and takes it back from).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IModelEditorSelectionManagerController
    {
        [DispId(523487)]
        void SetManager([In, MarshalAs(UnmanagedType.IDispatch)] object argManager);

        [DispId(523488)]
        void ResetManager();
    }
}
