using Rt_EDMS;

namespace DXP
{
    /// <summary>
    /// Calls on a bill of materials node given as an argument.
    /// </summary>
    public static class IULB_ItemRevisionNodeHelper
    {
        public static IULB_ItemRevision GetItemRevision(IULB_ItemRevisionNode node) => node.GetItemRevision();

        public static IULB_ItemRevisionLink GetItemRevisionLink(IULB_ItemRevisionNode node, int index) => node.GetItemRevisionLink(index);
    }
}
