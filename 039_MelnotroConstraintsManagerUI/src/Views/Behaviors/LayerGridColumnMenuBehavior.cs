/*
 * Rebuilds the column context menu of a DevExpress TableView each time the grid raises
 * ShowGridMenu. It removes the built-in column chooser, sorting, search panel, filter editor,
 * grouping and best-fit items. For column menus that are not system columns it adds a "Search by
 * Column..." item, and when CanSelectColumns is true it also adds a separator and a "Select
 * columns..." item. Both added items act only through the Messenger: column search posts a
 * SearchByColumnMessage after moving focus to the element named by LinkedElement, and column
 * selection posts a ShowInteractivePropertiesMessage. The ShowGridMenu handler is wired in
 * OnAttached and removed in OnDetaching.
 */
using Melnotro.ConstraintsManager.UI.Messages;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;
using Infrastructure.Messaging.Interfaces;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.DragDropSupport;

namespace Melnotro.ConstraintsManager.UI.Views.Behaviors
{
    public class LayerGridColumnMenuBehavior : Behavior<TableView>
    {
        /// <summary>
        /// Backs the Messenger property and defaults to null; while it is null, both added menu
        /// commands report that they cannot execute.
        /// </summary>
        public static readonly DependencyProperty PropertyTypeProperty =
            DependencyProperty.Register("Messenger", typeof(IMessenger), typeof(LayerGridColumnMenuBehavior), new PropertyMetadata(null));

        public static readonly DependencyProperty LinkedElementProperty =
            DependencyProperty.Register("LinkedElement", typeof(string), typeof(LayerGridColumnMenuBehavior), new PropertyMetadata(null));

        /// <summary>
        /// Defaults to true, so the separator and the "Select columns..." item appear unless a
        /// binding turns them off.
        /// </summary>
        public static readonly DependencyProperty CanSelectColumnsProperty =
            DependencyProperty.Register("CanSelectColumns", typeof(bool), typeof(LayerGridColumnMenuBehavior), new PropertyMetadata(true));

        public bool CanSelectColumns
        {
            get => (bool)GetValue(CanSelectColumnsProperty);
            set => SetValue(CanSelectColumnsProperty, value);
        }

        public string LinkedElement
        {
            get => (string)GetValue(LinkedElementProperty);
            set => SetValue(LinkedElementProperty, value);
        }

        public IMessenger Messenger
        {
            get => (IMessenger)GetValue(PropertyTypeProperty);
            set => SetValue(PropertyTypeProperty, value);
        }

        protected override void OnAttached()
        {
            base.OnAttached();

            if (AssociatedObject != null)
                AssociatedObject.ShowGridMenu += OnShowGridMenu;
        }

        protected override void OnDetaching()
        {
            if (AssociatedObject != null)
                AssociatedObject.ShowGridMenu -= OnShowGridMenu;

            base.OnDetaching();
        }

        private void OnShowGridMenu(object sender, GridMenuEventArgs e)
        {
            // Drops any customizations already queued on this event, so the menu is shaped only by
            // the list below.
            e.Customizations?.Clear();

            /* hiding default menu items */
            e.Customizations?.Add(new RemoveBarItemAndLinkAction { ItemName = "ItemColumnChooser" });
            e.Customizations?.Add(new RemoveBarItemAndLinkAction { ItemName = "ItemSortAscending" });
            e.Customizations?.Add(new RemoveBarItemAndLinkAction { ItemName = "ItemSortDescending" });
            e.Customizations?.Add(new RemoveBarItemAndLinkAction { ItemName = "ItemClearSorting" });
            e.Customizations?.Add(new RemoveBarItemAndLinkAction { ItemName = "SearchPanel" });
            e.Customizations?.Add(new RemoveBarItemAndLinkAction { ItemName = "FilterEditor" });
            e.Customizations?.Add(new RemoveBarItemAndLinkAction { ItemName = "ItemGroupBox" });
            e.Customizations?.Add(new RemoveBarItemAndLinkAction { ItemName = "ItemGroupColumn" });
            e.Customizations?.Add(new RemoveBarItemAndLinkAction { ItemName = "BestFit" });
            e.Customizations?.Add(new RemoveBarItemAndLinkAction { ItemName = "BestFitColumns" });

            // && binds tighter than ||, so the method stops for any menu other than a column menu
            // and for a column menu whose column is marked as a system column. A column menu with
            // a null column still gets the search item.
            if (e.MenuType != GridMenuType.Column ||
                e.MenuInfo?.Column is not null && SystemColumn.GetIsSystemColumn(e.MenuInfo?.Column))
            {
                return;
            }

            // The built-in FilterEditor item is still in e.Items even though a removal is queued
            // for it, so its glyph is reused; if it is absent, the button shows text only.
            var filterEditorTemplate = e.Items.FirstOrDefault(x => x.BarItemName == "FilterEditor");
            var searchByColumn = new BarButtonItem
            {
                Name = "ParametricSearch",
                Content = "Search by Column...",
                Glyph = filterEditorTemplate?.Glyph,
                BarItemDisplayMode = filterEditorTemplate is not null
                    ? BarItemDisplayMode.ContentAndGlyph
                    : BarItemDisplayMode.Content,
                Command = new RelayCommand<GridMenuInfo>(SearchByColumn, CanSearchByColumn),
                CommandParameter = e.MenuInfo
            };
            e.Customizations?.Add(searchByColumn);

            // With column selection disabled, the menu ends after the search item, with no
            // separator.
            if (!CanSelectColumns) return;
            e.Customizations?.Add(new BarItemSeparator());
            var columnsManagerTemplate = e.Items.FirstOrDefault(x => x.BarItemName == "ItemColumnChooser");

            var columnsSettings = new BarButtonItem
            {
                Name = "ColumnsSettings",
                Content = "Select columns...",
                Glyph = columnsManagerTemplate?.Glyph,
                BarItemDisplayMode = columnsManagerTemplate is not null
                    ? BarItemDisplayMode.ContentAndGlyph
                    : BarItemDisplayMode.Content,
                Command = new SimpleCommand(ShowColumnChooser, CanShowColumnChooser)
            };

            e.Customizations?.Add(columnsSettings);
        }

        private void ShowColumnChooser()
        {
            // Only reached while CanShowColumnChooser reports a messenger; the behavior itself is
            // passed as the message sender.
            Messenger.Send(new ShowInteractivePropertiesMessage(this));
        }

        private bool CanShowColumnChooser()
        {
            return Messenger is not null;
        }

        private void SearchByColumn(GridMenuInfo menuInfo)
        {
            SearchByColumnMessage result;

            switch (menuInfo)
            {
                // Matches any menu info that has a column, band menus included, before the band
                // case is tried. Only the last dot-separated segment of the field name is sent, so
                // "Layer.Props.Width" becomes "Width"; a header that formats to an empty string
                // falls back to the column Tag.
                case { Column: not null }:
                    var fieldName = menuInfo.Column.FieldName?.Split('.').LastOrDefault();
                    var header = !string.IsNullOrEmpty($"{menuInfo.Column.Header}")
                        ? $"{menuInfo.Column.Header}"
                        : $"{menuInfo.Column?.Tag}";
                    var bandHeader = $"{menuInfo.Column.ParentBand?.Tag}";
                    result = new SearchByColumnMessage(this, fieldName, header, bandHeader);
                    break;
                // Band menus without a column send an empty field name; the title prefers the band
                // Tag over its Header, while the search term prefers the Header.
                case GridBandMenuInfo bandMenuInfo:
                    var title = $"{bandMenuInfo.Band?.Tag ?? bandMenuInfo.Band?.Header}";
                    var searchTerm = !string.IsNullOrEmpty($"{bandMenuInfo.Band?.Header}")
                        ? $"{bandMenuInfo.Band?.Header}"
                        : $"{menuInfo.Column?.Tag}";

                    result = new SearchByColumnMessage(this, string.Empty, searchTerm, title);
                    break;
                default:
                    // Any other kind of menu info sends nothing and leaves focus unchanged.
                    return;
            }

            // Focus moves to the element named by LinkedElement inside the enclosing
            // MainDocumentEditorView before the message goes out, both as logical focus in the
            // parent's focus scope and as keyboard focus. If no such ancestor or element is found,
            // the message is still sent.
            var parent = AssociatedObject.GetVisualAncestor<MainDocumentEditorView>();

            if (parent?.FindName(LinkedElement) is FrameworkElement el)
            {
                el.Focus();
                FocusManager.SetFocusedElement(FocusManager.GetFocusScope(parent), el);
                Keyboard.Focus(el);
            }

            Messenger.Send(result);
        }

        private bool CanSearchByColumn(GridMenuInfo menuInfo)
        {
            // The menu info is not inspected; availability depends only on a messenger being set.
            return Messenger is not null;
        }
    }
}
