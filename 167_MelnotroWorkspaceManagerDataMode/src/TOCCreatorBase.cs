/*
 * Holds the shared defaults for new table-of-contents entries, plus two helpers that add plain
 * children to a parent node. Create returns the new node, while AddGroupNode returns only its
 * index.
 */
namespace Melnotro.WorkspaceManager.DataModel;

using RT_Outputs;
using RT_Workspace;
using WS_Interfaces;
using rt_basic;


internal class TOCCreatorBase
{
    public static ITOCNode Create(ITOCNode aParent, string aName)
    {
        InitDefaultValues(out var boundingRect, out var highlightRect, out var highlightKey,
            out var pageIndex, out var isComponent);

        var childIndex = aParent.AddChild(aName, boundingRect, highlightRect, highlightKey,
            pageIndex, isComponent, TTOCObjectKind.tocUnknown);

        return aParent.GetState_Children(childIndex);
    }

    /// <summary>
    /// Gives empty rectangles, an empty key, page 0 and not-a-component; TOCObject also calls this
    /// to reset its own fields.
    /// </summary>
    public static void InitDefaultValues(out TRect boundingRectangle, out TRect highlightRectangle,
        out string highlightKey,
        out int pageIndex, out bool isComponent)
    {
        boundingRectangle = default(TRect);
        highlightRectangle = default(TRect);
        highlightKey = string.Empty;
        pageIndex = 0;
        isComponent = false;
    }

    /// <summary>
    /// The returned index comes from AddChild and stays valid only until children are removed or
    /// sorted.
    /// </summary>
    public static int AddGroupNode(ITOCNode aParent, string aName)
    {
        InitDefaultValues(out TRect boundingRect, out TRect highlightRect,
            out string highlightKey,
            out int pageIndex,
            out bool isComponent);

        return aParent.AddChild(aName, boundingRect, highlightRect, highlightKey, pageIndex,
            isComponent, TTOCObjectKind.tocGroup);
    }
}
