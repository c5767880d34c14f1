using System.Drawing;

namespace Melnotro.Edp.PartSearch.Views.Properties
{
    /// <summary>
    /// The part views' resources (their resource file is not in the tree): plain texts made from
    /// their names, and the picture shown for a part that has none (a blank 100x100 image).
    /// </summary>
    internal static class Resources
    {
        internal static string DoNotCanUpdatePartChoices => "You do not have permission to change the part choices of this component.";

        internal static Bitmap noimage100x100
        {
            get
            {
                var image = new Bitmap(100, 100);
                using (var graphics = Graphics.FromImage(image))
                {
                    graphics.Clear(Color.White);
                }

                return image;
            }
        }
    }
}
