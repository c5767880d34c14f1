/*
 * Builds the display text for a design item ID difference. Each side's descriptor is the object's
 * design item ID, read through IPartProperties, followed by its bracketed short descriptor. A side
 * with no object gets empty text. Case-only comparison is left to ChangedObjectDifference.
 */
using Melnotro.WorkspaceManager.Core.Helpers;
using static DXP.Utils;

namespace Melnotro.WorkspaceManager.Differences;

internal class Difference_ComponentDesignItemID(
    IDocument aOwnerDocument,
    TDifferenceKind aDifferenceKind,
    IDocument aDocument1,
    IDocument aDocument2,
    IDMObject aObjectInDocument1,
    IDMObject aObjectInDocument2)
    : ChangedObjectDifference(aOwnerDocument, aDifferenceKind, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2)
{
    protected override string ObjectDescriptor1()
    {
        if (ObjectInDocument1 != null)
        {
            // The object must also implement IPartProperties; the cast is not checked.
            return ((IPartProperties)ObjectInDocument1).DM_DesignItemID() + " [" + ObjectInDocument1.DM_ShortDescriptorString() + "]";
        }

        return string.Empty;
    }

    protected override string ObjectDescriptor2()
    {
        if (ObjectInDocument2 != null)
        {
            return ((IPartProperties)ObjectInDocument2).DM_DesignItemID() + " [" + ObjectInDocument2.DM_ShortDescriptorString() + "]";
        }

        return string.Empty;
    }
}
