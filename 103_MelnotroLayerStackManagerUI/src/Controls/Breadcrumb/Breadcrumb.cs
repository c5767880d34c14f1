using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Melnotro.LayerStackManager.UI.Controls.Breadcrumb
{
    /// <summary>
    /// A trail of items from a root to the item shown (<see cref="SelectedItem"/>, the last one).
    /// An item added under a parent ends the trail there; a click on an item's button cuts the
    /// trail after it and raises <see cref="NavigateToSelectedItem"/>, which is not raised while
    /// the trail is being updated (between <see cref="BeginUpdate"/> and <see cref="EndUpdating"/>).
    /// </summary>
    public class Breadcrumb : ItemsControl
    {
        public static readonly RoutedEvent NavigateToSelectedItemEvent = EventManager.RegisterRoutedEvent(
            nameof(NavigateToSelectedItem), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Breadcrumb));

        private int updateCount;

        public Breadcrumb()
        {
            AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(OnItemClick));
        }

        public event RoutedEventHandler NavigateToSelectedItem
        {
            add => AddHandler(NavigateToSelectedItemEvent, value);
            remove => RemoveHandler(NavigateToSelectedItemEvent, value);
        }

        public object SelectedItem => Items.Count > 0 ? Items[Items.Count - 1] : null;

        public void BeginUpdate() => updateCount++;

        public void EndUpdating()
        {
            if (updateCount > 0)
                updateCount--;
        }

        /// <summary>
        /// Adds the item after its parent, dropping what followed the parent; a null parent (or
        /// one not in the trail) starts the trail anew.
        /// </summary>
        public void AddTrail(object parent, object item)
        {
            var parentIndex = parent == null ? -1 : Items.IndexOf(parent);
            while (Items.Count > parentIndex + 1)
                Items.RemoveAt(Items.Count - 1);
            Items.Add(item);
        }

        /// <summary>The trail, root first.</summary>
        public IList<object> GetTrail() => Items.Cast<object>().ToList();

        private void OnItemClick(object sender, RoutedEventArgs e)
        {
            var item = (e.OriginalSource as FrameworkElement)?.DataContext;
            var index = item == null ? -1 : Items.IndexOf(item);
            if (index < 0)
                return;
            while (Items.Count > index + 1)
                Items.RemoveAt(Items.Count - 1);
            if (updateCount == 0)
                RaiseEvent(new RoutedEventArgs(NavigateToSelectedItemEvent, this));
        }
    }
}
