using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Melnotro.LayerStackManager.UI.Automation;

namespace Melnotro.LayerStackManager.UI.Controls
{
    /// <summary>
    /// Tab control that keeps one ContentPresenter per visited tab in PART_ItemsHolder and only
    /// toggles their Visibility, so tab content keeps its visual state across switches.
    /// </summary>
    [TemplatePart(Name = "PART_ItemsHolder", Type = typeof(Panel))]
    public class TabControlEx : Melnotro.Controls.Wpf.TabControl
    {
        public static readonly DependencyProperty ResetFocusAfterTabSwitchedProperty =
            DependencyProperty.Register("ResetFocusAfterTabSwitched", typeof(bool), typeof(TabControlEx),
                new PropertyMetadata(false));

        public static readonly DependencyProperty TabPanelBackgroundBrushProperty =
            DependencyProperty.Register(nameof(TabPanelBackgroundBrush), typeof(Brush), typeof(TabControlEx),
                new PropertyMetadata(new SolidColorBrush(Colors.Transparent)));

        static TabControlEx()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TabControlEx),
                new FrameworkPropertyMetadata(typeof(TabControlEx)));
        }

        public Brush TabPanelBackgroundBrush
        {
            get { return (Brush)GetValue(TabPanelBackgroundBrushProperty); }
            set { SetValue(TabPanelBackgroundBrushProperty, value); }
        }

        public bool ResetFocusAfterTabSwitched
        {
            get { return (bool)GetValue(ResetFocusAfterTabSwitchedProperty); }
            set { SetValue(ResetFocusAfterTabSwitchedProperty, value); }
        }

        public TabControlEx()
        {
            // Containers may not exist yet when selection is first applied, so the selected
            // content is created again once generation completes.
            this.ItemContainerGenerator.StatusChanged += ItemContainerGenerator_StatusChanged;
        }

        private void ItemContainerGenerator_StatusChanged(object sender, EventArgs e)
        {
            if (this.ItemContainerGenerator.Status != GeneratorStatus.ContainersGenerated)
                return;
            // Runs only once; later generator changes go through OnItemsChanged and
            // OnSelectionChanged.
            this.ItemContainerGenerator.StatusChanged -= ItemContainerGenerator_StatusChanged;
            this.UpdateSelectedItem();
        }

        protected override System.Windows.Automation.Peers.AutomationPeer OnCreateAutomationPeer()
        {
            return new GenericAutomationPeer(this);
        }

        // Panel that holds the content presenters of the tabs
        private Panel itemsHolderPanel;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Find the required part in the style for this control,
            // and store a reference from the Panel in the template. 
            itemsHolderPanel = GetTemplateChild("PART_ItemsHolder") as Panel;

            // Select the displayed tab content
            this.UpdateSelectedItem();
        }

        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);

            // we need to handle this event to manage items in the TabItemHolder

            // if the itemsHolder does not exist yet, then it makes no sense to execute the following code
            if (itemsHolderPanel is null)
                return;

            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                case NotifyCollectionChangedAction.Remove:
                    // For Add, OldItems is null and only the selection refresh runs; for Remove,
                    // the presenters of removed tabs are dropped so their content is released.
                    if (e.OldItems != null)
                    {
                        foreach (var item in e.OldItems)
                        {
                            var contentPresenter = this.FindChildContentPresenter(item);
                            if (contentPresenter != null)
                                this.itemsHolderPanel.Children.Remove(contentPresenter);
                        }
                    }
                    // move focus to previously selected item by updating current selection
                    UpdateSelectedItem();
                    break;
                case NotifyCollectionChangedAction.Replace:
                    // Replacing a tab throws; callers must remove and add instead.
                    throw new NotImplementedException("Tab replace is not implemented");
                case NotifyCollectionChangedAction.Move:
                    break;
                case NotifyCollectionChangedAction.Reset:
                    // Reset drops every cached presenter; they are rebuilt lazily as tabs are
                    // selected.
                    itemsHolderPanel.Children.Clear();
                    break;
            }
        }

        // this event is called after a new tab is selected
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            UpdateSelectedItem();
        }

        private void UpdateSelectedItem()
        {
            // Before the template is applied there is no holder panel; OnApplyTemplate calls this
            // again.
            if (itemsHolderPanel is null)
                return;

            // get the selected tab
            TabItem? selectedTabItem = GetSelectedTabItem();

            // the currently selected tab will be initialized
            if (((object?)selectedTabItem) != null)
            {
                this.CreateChildContentPresenter(selectedTabItem);
            }

            // get the items
            foreach (ContentPresenter child in itemsHolderPanel.Children)
            {
                // show the right child
                child.Visibility = (child.Tag as TabItem)!.IsSelected ? Visibility.Visible : Visibility.Collapsed;
                // Focus moves into the newly shown content only when ResetFocusAfterTabSwitched is
                // set.
                if (ResetFocusAfterTabSwitched && child.Visibility == Visibility.Visible)
                    child.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
            }
        }

        /// <summary>
        /// Returns the existing presenter for the item when there is one, so each tab content gets
        /// at most one presenter.
        /// </summary>
        private ContentPresenter? CreateChildContentPresenter(object? item)
        {
            if (item is null)
                return null;

            // reuse the presenter that already exists for this item
            var contentPresenter = this.FindChildContentPresenter(item);
            if (contentPresenter != null)
                return contentPresenter;

            // the actual child to be added; for a TabItem its Content is shown
            contentPresenter = new ContentPresenter
            {
                Content = item is TabItem ? (item as TabItem)!.Content : item,
                // the ContentTemplate for the Content in this tab
                ContentTemplate = this.SelectedContentTemplate,
                // the ContentTemplateSelector for the Content in this tab
                ContentTemplateSelector = this.SelectedContentTemplateSelector,
                // child is not visible until tab is selected
                Visibility = Visibility.Collapsed,
                // the StringFormat for the Content in this tab
                ContentStringFormat = this.SelectedContentStringFormat,
                // the individual tab, used to check whether it is selected
                Tag = item is TabItem ? item : this.ItemContainerGenerator.ContainerFromItem(item)
            };

            this.itemsHolderPanel.Children.Add(contentPresenter);
            return contentPresenter;
        }

        private ContentPresenter? FindChildContentPresenter(object? data)
        {
            if (itemsHolderPanel is null)
                return null;

            // Presenters are matched by reference to the content they show, so a TabItem is
            // unwrapped to its Content first.
            if (data is TabItem item)
                data = (item).Content;

            if (data is null)
                return null;

            foreach (var child in this.itemsHolderPanel.Children)
            {
                if (child is null)
                    continue;

                if (child is ContentPresenter contentPresenter &&
                    contentPresenter.Content == data)
                    return contentPresenter;
            }

            return null;
        }

        protected TabItem? GetSelectedTabItem()
        {
            object? selectedItem = base.SelectedItem;
            if (selectedItem is null)
                return null;
            // Items may be TabItems themselves or data items whose container is looked up by
            // index.
            return selectedItem as TabItem ??
                   this.ItemContainerGenerator.ContainerFromIndex(base.SelectedIndex) as TabItem;
        }
    }
}
