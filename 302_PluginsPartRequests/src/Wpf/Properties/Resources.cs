/*
 * Supplies the part-request plug-in's fixed texts and its two icons. The texts are constant
 * strings, and some are composite formats whose {0}, {1} and {2} placeholders the callers fill.
 * Each icon is drawn on its first read and kept in a static field, so later reads return that same
 * Bitmap.
 */
using System.Drawing;

namespace Plugins.PartRequests.Wpf.Properties
{
    /// <summary>
    /// The folder's texts and images. Its resource file is not in the tree: the texts are made from their
    /// names, the images are plain ones drawn here (the folder's two icons).
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Holds the 32-pixel icon; it stays null until VaultHeaderImage is first read.
        /// </summary>
        private static Bitmap vaultHeaderImage;
        /// <summary>
        /// Holds the 16-pixel icon; it stays null until PartRequests is first read.
        /// </summary>
        private static Bitmap partRequests;

        public static string DetailViewText_PartRequests => "Part Requests";
        public static string TreeNodeText_PartRequests => "Part Requests";
        public static string Text_ShowClosedRequests => "Show closed requests";
        public static string Text_Auto => "Auto";
        public static string Text_DownloadAttachment => "Download Attachment";
        public static string Text_UploadAttachments => "Upload Attachments";
        public static string Text_PreparedAttachments => "Prepared Attachments";
        /// <summary>
        /// With the arguments "a.pdf", 2 and 5 this gives "Processing 'a.pdf' (2 of 5)".
        /// </summary>
        public static string TextFormat_ProcessedFile_0_num_1_of_2 => "Processing '{0}' ({1} of {2})";
        /// <summary>
        /// The value for {0} appears on the line after the message.
        /// </summary>
        public static string ErrorMsg_NonUniqueParameters => "The parameters' names must be unique:\n{0}";
        public static string ErrorMsg_PleaseEnterFieldValue => "Please enter the {0}.";
        public static string ErrorMsg_FilesWasNotDownloaded => "These files were not downloaded:\n{0}";

        /// <summary>
        /// These are the texts for the grid's column headers.
        /// </summary>
        public static string Column_RequestId => "Request ID";
        public static string Column_RequiredToDate => "Required By";
        public static string Column_Manufacturer => "Manufacturer";
        public static string Column_ManufacturerPartNumbers => "Manufacturer Part Numbers";
        public static string Column_Description => "Description";
        public static string Column_CreatedBy => "Created By";
        public static string Column_CreatedAt => "Created At";
        public static string Column_Assignee => "Assignee";
        public static string Column_State => "State";
        public static string Column_ComponentType => "Component Type";

        /// <summary>The big (32 pixels) icon.</summary>
        public static Bitmap VaultHeaderImage => vaultHeaderImage ?? (vaultHeaderImage = Draw(32));

        /// <summary>The small (16 pixels) icon.</summary>
        public static Bitmap PartRequests => partRequests ?? (partRequests = Draw(16));

        /// <summary>A question mark on a square.</summary>
        private static Bitmap Draw(int size)
        {
            var bitmap = new Bitmap(size, size);
            // The font height is 60% of the icon's size: 19.2 pixels for 32 and 9.6 pixels for 16.
            using (var graphics = Graphics.FromImage(bitmap))
            using (var font = new Font(FontFamily.GenericSansSerif, size * 0.6f, FontStyle.Bold, GraphicsUnit.Pixel))
            {
                graphics.Clear(Color.Transparent);
                // The width and height are size - 1 so the one-pixel border stays inside the
                // bitmap, at 0 to 15 for the 16-pixel icon.
                graphics.DrawRectangle(Pens.DimGray, 0, 0, size - 1, size - 1);
                graphics.DrawString("?", font, Brushes.SteelBlue, new RectangleF(0, 0, size, size),
                    new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center });
            }
            // The graphics and the font are already disposed, and the bitmap goes to the
            // property's cache.
            return bitmap;
        }
    }
}
