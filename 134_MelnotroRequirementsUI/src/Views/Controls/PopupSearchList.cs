/*
 * Provides a templated control that opens a popup holding a search box and a list, in which the
 * user picks an item with the keyboard. OnApplyTemplate finds the popup, box and list by part name
 * and keeps them in fields. The commands for clearing, closing and moving the selection use those
 * fields and do nothing when a part is missing. Opening the popup empties and focuses the box.
 * Submitting the box runs ApplySelectedItemCommand with the list's selected item and then closes
 * the popup. Items, search text and busy state arrive through the dependency properties, and the
 * control itself runs no search.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Melnotro.Controls.Wpf;

namespace Melnotro.Requirements.UI.Views.Controls
{
    /// <summary>
    /// A UI component that provides a searchable list selection feature within a popup,
    /// usually linked to a text box or toggle button to trigger the popup.
    /// </summary>
    [TemplatePart(Name = PartToggleButton, Type = typeof(Melnotro.Controls.Wpf.ToggleButton))]
    [TemplatePart(Name = PartPopup, Type = typeof(Popup))]
    [TemplatePart(Name = PartSearchTextBox, Type = typeof(TextBox))]
    [TemplatePart(Name = PartSearchListBox, Type = typeof(System.Windows.Controls.ListBox))]
    public class PopupSearchList : System.Windows.Controls.UserControl
    {
        #region Template part names

        /// <summary>
        /// These names must match the element names in the control template, because
        /// OnApplyTemplate looks parts up by exactly these strings.
        /// </summary>
        public const string PartToggleButton = "PART_ToggleButton";
        public const string PartPopup = "PART_Popup";
        public const string PartSearchTextBox = "PART_SearchTextBox";
        public const string PartSearchListBox = "PART_SearchListBox";
        #endregion

        #region Dependency definitions
        /// <summary>
        /// Target element for popup placement
        /// </summary>
        public static readonly DependencyProperty PopupPlacementTargetProperty = DependencyProperty.Register(nameof(PopupPlacementTarget), typeof(object), typeof(PopupSearchList), new PropertyMetadata(null));

        /// <summary>
        /// The button content.
        /// </summary>
        public static readonly DependencyProperty ButtonContentProperty = DependencyProperty.Register(nameof(ButtonContent), typeof(object), typeof(PopupSearchList), new PropertyMetadata(null));

        public static readonly DependencyProperty ToggleButtonStyleProperty = DependencyProperty.Register(nameof(ToggleButtonStyle), typeof(Style), typeof(PopupSearchList), new PropertyMetadata(null));

        /// <summary>
        /// Gets or sets the text entered in the PopupSearchList.
        /// This dependency property is responsible for filtering the items displayed in the popup list based on the search text.
        /// </summary>
        public static readonly DependencyProperty SearchTextProperty = DependencyProperty.Register(nameof(SearchText), typeof(string), typeof(PopupSearchList), new PropertyMetadata(null));

        /// <summary>
        /// Text shown in search TextBox when is empty
        /// </summary>
        public static readonly DependencyProperty SearchBoxWatermarkProperty = DependencyProperty.Register(nameof(SearchBoxWatermark), typeof(object), typeof(PopupSearchList), new PropertyMetadata(null));

        public static readonly DependencyProperty WatermarkShowWhenFocusWithinProperty = DependencyProperty.Register(nameof(WatermarkShowWhenFocusWithin), typeof(bool), typeof(PopupSearchList), new PropertyMetadata(null));

        /// <summary>
        /// Indicated whether search task is running.
        /// </summary>
        public static readonly DependencyProperty IsBusySearchProperty = DependencyProperty.Register(nameof(IsBusySearch), typeof(bool), typeof(PopupSearchList), new PropertyMetadata(false));

        /// <summary>
        /// Data Template used to display search list item in popup
        /// </summary>
        public static readonly DependencyProperty SearchListItemTemplateProperty = DependencyProperty.Register(nameof(SearchListItemTemplate), typeof(DataTemplate), typeof(PopupSearchList), new PropertyMetadata(null));
        /// <summary>
        /// The items shown in the popup list. The control never reads this value itself, and only
        /// the list box part's current items matter for navigation.
        /// </summary>
        public static readonly DependencyProperty SearchListItemsSourceProperty = DependencyProperty
            .Register(nameof(SearchListItemsSource), typeof(IEnumerable), typeof(PopupSearchList),
                new PropertyMetadata(null));

        /// <summary>
        /// Command to execute to apply search list item selection
        /// </summary>
        public static readonly DependencyProperty ApplySelectedItemCommandProperty = DependencyProperty.Register("ApplySelectedItemCommand", typeof(RelayCommand<object>), typeof(PopupSearchList), new PropertyMetadata(null));

        /// <summary>
        /// Defaults to false. In this class it is only ever set to false, by ClosePopupCommand and
        /// after a successful submit.
        /// </summary>
        public static readonly DependencyProperty IsPopupOpenProperty = DependencyProperty.Register(
            nameof(IsPopupOpen),
            typeof(bool),
            typeof(PopupSearchList),
            new PropertyMetadata(false));
        #endregion

        #region Profile properties
        public IEnumerable SearchListItemsSource
        {
            get => (IEnumerable)GetValue(SearchListItemsSourceProperty);
            set => SetValue(SearchListItemsSourceProperty, value);
        }

        public DataTemplate SearchListItemTemplate
        {
            get => (DataTemplate)GetValue(SearchListItemTemplateProperty);
            set => SetValue(SearchListItemTemplateProperty, value);
        }

        public bool WatermarkShowWhenFocusWithin
        {
            get => (bool)GetValue(WatermarkShowWhenFocusWithinProperty);
            set => SetValue(WatermarkShowWhenFocusWithinProperty, value);
        }

        public bool IsBusySearch
        {
            get => (bool)GetValue(IsBusySearchProperty);
            set => SetValue(IsBusySearchProperty, value);
        }

        public bool IsPopupOpen
        {
            get => (bool)GetValue(IsPopupOpenProperty);
            set => SetValue(IsPopupOpenProperty, value);
        }

        public object SearchBoxWatermark
        {
            get => GetValue(SearchBoxWatermarkProperty);
            set => SetValue(SearchBoxWatermarkProperty, value);
        }

        public string SearchText
        {
            get => (string)GetValue(SearchTextProperty);
            set => SetValue(SearchTextProperty, value);
        }

        public Style ToggleButtonStyle
        {
            get => (Style)GetValue(ToggleButtonStyleProperty);
            set => SetValue(ToggleButtonStyleProperty, value);
        }

        public object PopupPlacementTarget
        {
            get => GetValue(PopupPlacementTargetProperty);
            set => SetValue(PopupPlacementTargetProperty, value);
        }

        public object ButtonContent
        {
            get => GetValue(ButtonContentProperty);
            set => SetValue(ButtonContentProperty, value);
        }

        /// <summary>
        /// Command to execute to apply search list item selection
        /// </summary>
        public RelayCommand<object> ApplySelectedItemCommand
        {
            get => (RelayCommand<object>)GetValue(ApplySelectedItemCommandProperty);
            set => SetValue(ApplySelectedItemCommandProperty, value);
        }

        #endregion

        #region Properties
        /// <summary>
        /// These commands are created once in the constructor and are get-only, so any binding to
        /// them always sees the same instance.
        /// </summary>
        public ICommand ClearSearchCommand { get; }

        public ICommand ClosePopupCommand { get; }

        public ICommand NavigateSearchListDownCommand { get; }

        public ICommand NavigateSearchListUpCommand { get; }

        #endregion

        /// <summary>
        /// Template parts cached by OnApplyTemplate. Each stays null when the template lacks that
        /// part or the part has another type.
        /// </summary>
        private Popup popupPart;
        private TextBox searchTextBoxPart;
        private System.Windows.Controls.ListBox searchListBoxPart;

        static PopupSearchList()
        {
            // This makes WPF look up the default style keyed by this type, and that style supplies
            // the template with the named parts.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PopupSearchList), new FrameworkPropertyMetadata(typeof(PopupSearchList)));
        }

        public PopupSearchList()
        {
            ClearSearchCommand = new SimpleCommand(OnClearSearch);
            ClosePopupCommand = new SimpleCommand(OnClosePopup);
            NavigateSearchListUpCommand = new SimpleCommand(() => NavigateSearchList("up"));
            // Up and down share one method and differ only in the direction string passed to it.
            NavigateSearchListDownCommand = new SimpleCommand(() => NavigateSearchList("down"));
        }

        /// <summary>
        /// Moves the list selection one step with wraparound and then scrolls the selected item's
        /// container into view. Any direction other than "up" or "down" leaves the selection
        /// unchanged.
        /// </summary>
        private void NavigateSearchList(string direction)
        {
            if (searchListBoxPart == null)
            {
                return;
            }

            var selectedItemIndex = searchListBoxPart.SelectedIndex;
            // When nothing is selected, SelectedIndex is -1. For five items the max index is 4.
            var searchListBoxItemsMaxIndex = searchListBoxPart.Items.Count - 1;

            switch (direction)
            {
                case "up":
                    // Going up from index 0, or from -1 when nothing is selected, wraps to the
                    // last item. With five items, 0 goes to 4 and 3 goes to 2.
                    searchListBoxPart.SelectedIndex = selectedItemIndex <= 0? searchListBoxItemsMaxIndex : selectedItemIndex - 1;
                    break;
                case "down":
                    // Going down from the last index wraps to 0. With five items, 4 goes to 0, and
                    // -1 goes to 0 because -1 + 1 is 0.
                    searchListBoxPart.SelectedIndex = selectedItemIndex == searchListBoxItemsMaxIndex? 0 : selectedItemIndex + 1;
                    break;
            }

            (searchListBoxPart.ItemContainerGenerator.ContainerFromItem(searchListBoxPart.SelectedItem) as FrameworkElement)?.BringIntoView();
        }

        private void OnClearSearch()
        {
            // This clears the box's own Text, not the SearchText property.
            if (searchTextBoxPart != null) searchTextBoxPart.Text = null;
        }

        private void OnClosePopup()
        {
            IsPopupOpen = false;
        }

        #region Template methods

        /// <summary>
        /// The popup, box and list are read again each time a template is applied, and all later
        /// code checks them for null.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            popupPart = GetTemplateChild(PartPopup) as Popup;
            searchTextBoxPart = GetTemplateChild(PartSearchTextBox) as TextBox;
            searchListBoxPart = GetTemplateChild(PartSearchListBox) as System.Windows.Controls.ListBox;

            if (popupPart != null)
            {
                // Removing the handler before adding it keeps a second application of the template
                // on the same popup from attaching the handler twice.
                popupPart.Opened -= PopupOpened;
                popupPart.Opened += PopupOpened;
            }

            if (searchTextBoxPart != null)
            {
                // The same remove-then-add step keeps Submit wired to only one handler.
                searchTextBoxPart.Submit -= SearchTextBoxPart_Submit;
                searchTextBoxPart.Submit += SearchTextBoxPart_Submit;
            }
        }

        /// <summary>
        /// With no selected item, a submit does nothing and the popup stays open.
        /// </summary>
        private void SearchTextBoxPart_Submit(object sender, RoutedEventArgs e)
        {
            if (searchListBoxPart?.SelectedItem != null)
            {
                // The popup closes after the selection is applied, even when no command is bound.
                ApplySelectedItemCommand?.Execute(searchListBoxPart.SelectedItem);
                OnClosePopup();
            }
        }

        /// <summary>
        /// occurs when popup is open and reset search text
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PopupOpened(object sender, EventArgs e)
        {
            // The search is reset each time the popup opens so that old text does not carry over,
            // and focus moves to the box so typing starts there at once.
            if (searchTextBoxPart != null)
            {
                searchTextBoxPart.Text = null;
                searchTextBoxPart.Focus();
            }
        }
        #endregion
    }
}
