using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace Melnotro.Infrastructure.Wpf.Extensions
{
    public static class VisualTreeExtensions
    {
        /// <summary>
        /// The elements below <paramref name="parent"/> in the visual tree (not the parent itself)
        /// that are <typeparamref name="T"/>, depth first in child order; T may be an interface the
        /// elements implement.
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(this DependencyObject parent) where T : class
        {
            if (parent == null)
                yield break;
            var pending = new Stack<DependencyObject>();
            PushChildren(parent, pending);
            while (pending.Count > 0)
            {
                var element = pending.Pop();
                if (element is T match)
                    yield return match;
                PushChildren(element, pending);
            }
        }

        private static void PushChildren(DependencyObject element, Stack<DependencyObject> pending)
        {
            if (!(element is Visual) && !(element is Visual3D))
                return;
            for (int i = VisualTreeHelper.GetChildrenCount(element) - 1; i >= 0; i--)
                pending.Push(VisualTreeHelper.GetChild(element, i));
        }
    }
}
