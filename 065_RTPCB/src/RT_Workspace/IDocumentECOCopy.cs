using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IDocumentECOCopy: a document copied for an engineering change order (its nets and
    /// components replaced).
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDocumentECOCopy : IDocument
    {
    }
}
