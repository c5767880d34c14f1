using System.Drawing;

namespace Plugins.ApprovalRequests.Wpf.Properties
{
    /// <summary>
    /// The folder's texts and images. Its resource file is not in the tree: the texts are made from their
    /// names, the images are plain ones drawn here (the folder's two icons).
    /// </summary>
    internal static class Resources
    {
        private static Bitmap vaultHeaderImage;
        private static Bitmap approvalRequests;

        public static string Text_ApprovalRequests => "Approval Requests";
        public static string TreeNodeText_ApprovalRequests => "Approval Requests";
        public static string Text_ShowApprovedRequests => "Show approved requests";
        public static string Text_TaskActionExecuteFailed => "The action on the request failed: {0}";

        public static string GridColumn_Folder => "Folder";
        public static string GridColumn_Item => "Item";
        public static string GridColumn_ItemRevision => "Item Revision";
        public static string GridColumn_ProcessedAt => "Processed At";
        public static string GridColumn_ProcessedBy => "Processed By";
        public static string GridColumn_RequestedBy => "Requested By";
        public static string GridColumn_RequestedAt => "Requested At";
        public static string GridColumn_Status => "Status";
        public static string GridColumn_Transition => "Transition";
        public static string GridColumn_RequestNote => "Request Note";
        public static string GridColumn_ActionForward => "Action Forward";
        public static string GridColumn_ActionBackward => "Action Backward";

        /// <summary>The big (32 pixels) icon.</summary>
        public static Bitmap VaultHeaderImage => vaultHeaderImage ?? (vaultHeaderImage = Draw(32));

        /// <summary>The small (16 pixels) icon.</summary>
        public static Bitmap ApprovalRequests => approvalRequests ?? (approvalRequests = Draw(16));

        /// <summary>A check mark on a square.</summary>
        private static Bitmap Draw(int size)
        {
            var bitmap = new Bitmap(size, size);
            using (var graphics = Graphics.FromImage(bitmap))
            using (var pen = new Pen(Color.SeaGreen, size / 8f))
            {
                graphics.Clear(Color.Transparent);
                graphics.DrawRectangle(Pens.DimGray, 0, 0, size - 1, size - 1);
                graphics.DrawLines(pen, new[] { new PointF(size * 0.2f, size * 0.5f), new PointF(size * 0.45f, size * 0.75f), new PointF(size * 0.8f, size * 0.25f) });
            }
            return bitmap;
        }
    }
}
