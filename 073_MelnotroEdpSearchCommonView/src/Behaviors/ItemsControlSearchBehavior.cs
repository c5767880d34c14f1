using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using DevExpress.Mvvm.UI.Interactivity;

namespace Melnotro.Edp.Search.Common.View.Behaviors
{
    /// <summary>
    /// Type-to-search over an items control: the letters typed within a second of each other make
    /// the text, and the first item of the flattened tree that the searcher matches with it (in
    /// upper case) is selected.
    /// </summary>
    public class ItemsControlSearchBehavior<T> : Behavior<T> where T : ItemsControl
    {
        private static readonly TimeSpan TypingPause = TimeSpan.FromSeconds(1);

        private string typedText = string.Empty;
        private DateTime lastTyped;

        public IHierarchialSearcher Searcher { get; set; }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.PreviewTextInput += OnPreviewTextInput;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.PreviewTextInput -= OnPreviewTextInput;
            base.OnDetaching();
        }

        protected virtual void SelectItem(object item)
        {
            if (AssociatedObject is Selector selector)
            {
                selector.SelectedItem = item;
            }
        }

        private void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (Searcher == null || string.IsNullOrEmpty(e.Text))
            {
                return;
            }

            var now = DateTime.Now;
            typedText = (now - lastTyped > TypingPause ? string.Empty : typedText) + e.Text.ToUpper();
            lastTyped = now;

            var match = Searcher.GetFlatItems(AssociatedObject.Items.Cast<object>()).FirstOrDefault(item => Searcher.IsMatch(item, typedText));
            if (match != null)
            {
                SelectItem(match);
                e.Handled = true;
            }
        }
    }
}
