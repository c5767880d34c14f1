using System.Drawing;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace Melnotro.Edp.PartSearch.Views.Common.Converters.DragDrop
{
    public static class DragDropExtensions
    {
        /// <summary>
        /// Walks up the visual tree and returns the nearest ancestor of type T, or null at the
        /// root.
        /// </summary>
        public static T FindVisualParent<T>(this DependencyObject child) where T : class
        {
            // get parent item
            var parentObject = VisualTreeHelper.GetParent(child);

            // we've reached the end of the tree
            if (parentObject == null)
            {
                return null;
            }

            // check if the parent matches the type we're looking for
            return parentObject is T parent ? parent : parentObject.FindVisualParent<T>();
        }

        /// <summary>
        /// Goes through a clipboard-style DataObject with conversion enabled so WPF turns the
        /// ImageSource into a Bitmap.
        /// </summary>
        public static Bitmap RenderBitmap(this System.Windows.Controls.Image imageControl)
        {
            var isDataSetInDataObject = new DataObject(DataFormats.Bitmap, imageControl.Source, true);
            return isDataSetInDataObject.GetData(typeof(Bitmap)) as Bitmap;
        }
    }
}
