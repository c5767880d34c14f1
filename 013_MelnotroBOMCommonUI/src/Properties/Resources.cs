// The assembly's resources: its Resources.resx is not in the tree. The cursors the grid behaviours
// use (bold arrows, each at low and high DPI) and the add-comment cursor of part 004's comments layer are
// .cur files beside this one, embedded and read by name.
using System.IO;

namespace Melnotro.BOM.Common.UI.Properties
{
    internal static class Resources
    {
        internal static byte[] boldArrowVertLowDpi => Read(nameof(boldArrowVertLowDpi));
        internal static byte[] boldArrowVertHighDpi => Read(nameof(boldArrowVertHighDpi));
        internal static byte[] boldArrowToRightLowDpi => Read(nameof(boldArrowToRightLowDpi));
        internal static byte[] boldArrowToRightHighDpi => Read(nameof(boldArrowToRightHighDpi));
        internal static byte[] addCommentLowDpi => Read(nameof(addCommentLowDpi));
        internal static byte[] addCommentHighDpi => Read(nameof(addCommentHighDpi));

        private static byte[] Read(string name)
        {
            using var stream = typeof(Resources).Assembly.GetManifestResourceStream(typeof(Resources).Namespace + "." + name + ".cur");
            using var bytes = new MemoryStream();
            stream.CopyTo(bytes);
            return bytes.ToArray();
        }
    }
}
