using System.Runtime.InteropServices;

namespace DialogManager.Interfaces
{
    /// <summary>
    /// Host interface IWSM_NewDocumentForm: the workspace's "new documents" panel, which lists the
    /// recently used documents again when asked.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_NewDocumentForm
    {
        void FillRecent();
    }
}
