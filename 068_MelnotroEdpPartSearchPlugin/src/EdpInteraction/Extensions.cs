/*
 * Adapts GDI bitmaps and WPF elements to the handle-based drag-and-drop interface, and flattens
 * grouped dictionaries into key/value pairs.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using Melnotro.Edp.Search.Common.View.Utils;
using Melnotro.Edp.Search.Common.View.Utils.Extensions;
using RT_DragDrop;

namespace Melnotro.Edp.PartSearch.Plugin.EdpInteraction
{
    internal static class Extensions
    {
        public static void SetDragImage(this IDragDropObject obj, Bitmap bitmap)
        {
            // GetHbitmap creates a new GDI bitmap handle, which is passed to the drag object.
            var intPtr = bitmap.GetHbitmap();
            obj.SetDragImage(intPtr);
        }

        public static void SetSourceWindow(this IDragDropObject obj, UIElement uiElement)
        {
            var intPtr = uiElement.FindWinFormsParentForm().Handle;
            obj.SetSourceWindow(intPtr);
        }

        public static IEnumerable<KeyValuePair<TKey, TValue>> Rollout<TKey, TValue>(this IDictionary<TKey, IEnumerable<TValue>> source)
        {
            // Yields one pair per inner value, keeping its outer key: {a:[1,2], b:[]} gives (a,1)
            // and (a,2), so keys with empty sequences produce nothing.
            return source.SelectMany(p => p.Value, (p, value) => new KeyValuePair<TKey, TValue>(p.Key, value));
        }
    }
}
