/*
 * Declares the COM slots through which a clipboard container is queried: which entry kinds it
 * holds alone, whether it is a snapshot, its source document id, and its subcircuit name, index
 * and count.
 */
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface IClipBoardContainer (implemented by the schematic data model's SchClipBoardContainer).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IClipBoardContainer : IGraphicalObject
    {
        bool ContainsOnlyHarnessEntries();
        bool ContainsOnlyHighLevelCodeEntries();
        string GetState_SourceDocumentUniqueId();
        bool ContainsOnlySheetEntries();
        bool IsSnapShot();
        string GetState_SubcircuitName();
        int GetState_SubcircuitIndex();
        int GetState_SubcircuitsCount();
    }
}
