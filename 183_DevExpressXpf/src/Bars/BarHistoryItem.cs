/*
 * Presents an undo and a redo control for a bar, each either a plain button or a split button
 * whose popup lists past actions, all driven by an IHistoryAdapter. OnInitialized builds both sets
 * of child items and adds them to the items collection. After that, changes to HistoryAdapter, the
 * item styles or the modes are pushed onto those children. Commands and action lists are WPF
 * bindings to the adapter's UndoCommand, RedoCommand, UndoActions and RedoActions, so later
 * changes on the adapter reach the children without passing through this class. Update calls made
 * before initialization return early, and each child picks up the current values when it is
 * created.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using DevExpress.Mvvm;
using DevExpress.Xpf.Bars.Native;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
using DevExpress.Mvvm.POCO;
using DevExpress.Mvvm.Native;
using System.Collections.ObjectModel;
using DevExpress.Xpf.Editors;

namespace DevExpress.Xpf.Bars {
    [LinkType(typeof(BarHistoryItemLink))]
    public class BarHistoryItem : BarItem, ILinksHolder, IMultipleElementRegistratorSupport, IBarNameScopeSupport, IInputElement, ILogicalChildrenContainer, IInplaceLinksHolder {
        public static readonly DependencyProperty RedoModeProperty;
        public static readonly DependencyProperty UndoModeProperty;
        public static readonly DependencyProperty UndoButtonStyleProperty;
        public static readonly DependencyProperty RedoButtonStyleProperty;
        public static readonly DependencyProperty HistoryAdapterProperty;
        public static readonly DependencyProperty ItemStyleSelectorProperty;
        public static readonly DependencyProperty ItemStyleProperty;
        readonly CustomizedBarItemLinkCollection customizedItems;
        /// <summary>
        /// Backs LogicalChildren. It holds only what goes through
        /// ILogicalChildrenContainer.AddLogicalChild, which in this class is the current
        /// HistoryAdapter.
        /// </summary>
        readonly List<object> logicalChildrenContainerItems = new List<object>();
        readonly ImmediateActionsManager immediateActionsManager;
        readonly CommonBarItemCollection items;
        readonly BarItemLinkCollection links;
        readonly MergedLinksHolderCollection mergedChildren;
        /// <summary>
        /// Each direction keeps a plain button, a split button and the list item inside the split
        /// button's popup. SwitchVisibilityFor shows one of the two buttons. All six fields stay
        /// null until OnInitialized runs, which is why the mode and style handlers check them for
        /// null.
        /// </summary>
        BarButtonItem redoButtonItem;
        BarHistoryListItem redoHistoryItem;
        BarSplitButtonItem redoSplitItem;
        BarButtonItem undoButtonItem;
        BarHistoryListItem undoHistoryItem;
        BarSplitButtonItem undoSplitItem;
        /// <summary>
        /// Both modes default to DropDown, so without settings only the split buttons are visible
        /// after initialization.
        /// </summary>
        static BarHistoryItem() {
            ItemStyleProperty = DependencyProperty.Register("ItemStyle", typeof(System.Windows.Style), typeof(BarHistoryItem), new
            FrameworkPropertyMetadata(null, (d, e) => ((BarHistoryItem)d).OnItemStyleChanged((System.Windows.Style)e.OldValue, (System.Windows.Style)e.NewValue)));
            ItemStyleSelectorProperty = DependencyProperty.Register("ItemStyleSelector", typeof(System.Windows.Controls.StyleSelector), typeof(BarHistoryItem), new
            FrameworkPropertyMetadata(null, (d, e) => ((BarHistoryItem)d).OnItemStyleSelectorChanged((System.Windows.Controls.StyleSelector)e.OldValue, (System.Windows.Controls.StyleSelector)e.NewValue)));
            HistoryAdapterProperty = DependencyProperty.Register("HistoryAdapter", typeof(IHistoryAdapter), typeof(BarHistoryItem), new
            FrameworkPropertyMetadata(null, (d, e) => ((BarHistoryItem)d).OnHistoryAdapterChanged((IHistoryAdapter)e.OldValue, (IHistoryAdapter)e.NewValue)));
            RedoButtonStyleProperty = DependencyProperty.Register("RedoButtonStyle", typeof(System.Windows.Style), typeof(BarHistoryItem), new
            FrameworkPropertyMetadata(null, (d, e) => ((BarHistoryItem)d).OnRedoButtonStyleChanged((System.Windows.Style)e.OldValue, (System.Windows.Style)e.NewValue)));
            UndoButtonStyleProperty = DependencyProperty.Register("UndoButtonStyle", typeof(System.Windows.Style), typeof(BarHistoryItem), new
            FrameworkPropertyMetadata(null, (d, e) => ((BarHistoryItem)d).OnUndoButtonStyleChanged((System.Windows.Style)e.OldValue, (System.Windows.Style)e.NewValue)));
            UndoModeProperty = DependencyProperty.Register("UndoMode", typeof(BarHistoryItemMode), typeof(BarHistoryItem), new
            FrameworkPropertyMetadata(BarHistoryItemMode.DropDown, (d, e) => ((BarHistoryItem)d).OnUndoModeChanged((BarHistoryItemMode)e.OldValue, (BarHistoryItemMode)e.NewValue)));
            RedoModeProperty = DependencyProperty.Register("RedoMode", typeof(BarHistoryItemMode), typeof(BarHistoryItem), new
            FrameworkPropertyMetadata(BarHistoryItemMode.DropDown, (d, e) => ((BarHistoryItem)d).OnRedoModeChanged((BarHistoryItemMode)e.OldValue, (BarHistoryItemMode)e.NewValue)));
            DefaultStyleKeyRegistrator.OverrideMetadata2<BarHistoryItem>();
        }
        /// <summary>
        /// The collections take this item as owner. The items collection stays empty until
        /// OnInitialized adds the undo and redo children.
        /// </summary>
        public BarHistoryItem() {
            immediateActionsManager = new ImmediateActionsManager(null);
            links = new BarItemLinkCollection(this);
            items = new CommonBarItemCollection(this);
            mergedChildren = new MergedLinksHolderCollection(this);
            customizedItems = new CustomizedBarItemLinkCollection(this);
        }
        public Style ItemStyle {
            get { return (Style)GetValue(ItemStyleProperty); }
            set { SetValue(ItemStyleProperty, value); }
        }
        public StyleSelector ItemStyleSelector {
            get { return (StyleSelector)GetValue(ItemStyleSelectorProperty); }
            set { SetValue(ItemStyleSelectorProperty, value); }
        }
        public IHistoryAdapter HistoryAdapter {
            get { return (IHistoryAdapter)GetValue(HistoryAdapterProperty); }
            set { SetValue(HistoryAdapterProperty, value); }
        }
        public Style RedoButtonStyle {
            get { return (Style)GetValue(RedoButtonStyleProperty); }
            set { SetValue(RedoButtonStyleProperty, value); }
        }
        public Style UndoButtonStyle {
            get { return (Style)GetValue(UndoButtonStyleProperty); }
            set { SetValue(UndoButtonStyleProperty, value); }
        }
        public BarHistoryItemMode RedoMode {
            get { return (BarHistoryItemMode)GetValue(RedoModeProperty); }
            set { SetValue(RedoModeProperty, value); }
        }
        public BarHistoryItemMode UndoMode {
            get { return (BarHistoryItemMode)GetValue(UndoModeProperty); }
            set { SetValue(UndoModeProperty, value); }
        }
        /// <summary>
        /// A change before initialization is not lost: UpdateUndoHistoryItemProperties and
        /// UpdateRedoHistoryItemProperties copy ItemStyle when the lists are created.
        /// </summary>
        protected internal virtual void OnItemStyleChanged(System.Windows.Style oldValue, System.Windows.Style newValue) {
            if(undoHistoryItem != null) {
                undoHistoryItem.ItemStyle = newValue;
            }
            if(redoHistoryItem != null) {
                redoHistoryItem.ItemStyle = newValue;
            }
        }
        protected internal virtual void OnItemStyleSelectorChanged(StyleSelector oldValue, StyleSelector newValue) {
            if(undoHistoryItem != null) {
                undoHistoryItem.ItemStyleSelector = newValue;
            }
            if(redoHistoryItem != null) {
                redoHistoryItem.ItemStyleSelector = newValue;
            }
        }
        /// <summary>
        /// The old adapter leaves the logical tree and the new one joins it. All four updaters then
        /// run, so each child either rebinds to the new adapter or is cleared when the new value is
        /// null.
        /// </summary>
        protected internal virtual void OnHistoryAdapterChanged(IHistoryAdapter oldValue, IHistoryAdapter newValue) {
            if(oldValue != null) {
                ((ILogicalChildrenContainer)this).RemoveLogicalChild(oldValue);
            }
            if(newValue != null) {
                ((ILogicalChildrenContainer)this).AddLogicalChild(newValue);
            }
            UpdateUndoItemProperties();
            UpdateUndoHistoryItemProperties();
            UpdateRedoItemProperties();
            UpdateRedoHistoryItemProperties();
        }
        protected internal virtual void OnRedoButtonStyleChanged(System.Windows.Style oldValue, System.Windows.Style newValue) {
            UpdateRedoItemProperties();
        }
        protected internal virtual void OnUndoButtonStyleChanged(System.Windows.Style oldValue, System.Windows.Style newValue) {
            UpdateUndoItemProperties();
        }
        /// <summary>
        /// Before OnInitialized the items do not exist, so the change is ignored here.
        /// InitializeRedoItem reads RedoMode later and applies it.
        /// </summary>
        protected internal virtual void OnRedoModeChanged(BarHistoryItemMode oldValue, BarHistoryItemMode newValue) {
            if(redoSplitItem == null || redoButtonItem == null)
                return;
            SwitchVisibilityFor(redoSplitItem, redoButtonItem, newValue);
        }
        protected internal virtual void OnUndoModeChanged(BarHistoryItemMode oldValue, BarHistoryItemMode newValue) {
            if(undoSplitItem == null || undoButtonItem == null)
                return;
            SwitchVisibilityFor(undoSplitItem, undoButtonItem, newValue);
        }
        /// <summary>
        /// Only one of the pair is visible: DropDown shows just the split button, and Button shows
        /// just the plain one.
        /// </summary>
        void SwitchVisibilityFor(BarSplitButtonItem splitItem, BarButtonItem buttonItem, BarHistoryItemMode mode) {
            splitItem.IsVisible = mode == BarHistoryItemMode.DropDown;
            buttonItem.IsVisible = mode == BarHistoryItemMode.Button;
        }
        /// <summary>
        /// Both buttons get CommandParameter 1, and the split button's popup holds the history
        /// list, a separator and a summary item, in that order. The list gets this item as its
        /// owner and the undo flag, and the summary item gets the same flag.
        /// </summary>
        protected virtual void CreateUndoRedoItem(out BarButtonItem buttonItem, out BarSplitButtonItem dropDownItem, out BarHistoryListItem historyItem, bool undo) {
            if(undo) {
                // The parameter goes to the same command that UndoActions runs with a count of
                // actions.
                buttonItem = new Native.UndoButtonItem() { CommandParameter = 1 };
                dropDownItem = new Native.UndoSplitButtonItem() { CommandParameter = 1 };
            } else {
                buttonItem = new Native.RedoButtonItem() { CommandParameter = 1 };
                dropDownItem = new Native.RedoSplitButtonItem() { CommandParameter = 1 };
            }
            var popupMenu = new PopupMenu();
            dropDownItem.PopupControl = popupMenu;
            historyItem = new BarHistoryListItem(this) { IsUndoItem = undo };
            popupMenu.Items.Add(historyItem);
            popupMenu.Items.Add(new BarItemSeparator());
            var item = new BarHistoryListSummaryItem();
            item.IsUndoItem = undo;
            popupMenu.Items.Add(item);
        }
        /// <summary>
        /// Both buttons are added to items, and visibility decides which one shows.
        /// InitializeUndoItem must come after CreateUndoRedoItem because it uses the new fields.
        /// </summary>
        protected void CreateUndoItem() {
            CreateUndoRedoItem(out undoButtonItem, out undoSplitItem, out undoHistoryItem, true);
            items.Add(undoSplitItem);
            items.Add(undoButtonItem);
            InitializeUndoItem();
            UpdateUndoHistoryItemProperties();
        }
        protected void CreateRedoItem() {
            CreateUndoRedoItem(out redoButtonItem, out redoSplitItem, out redoHistoryItem, false);
            items.Add(redoSplitItem);
            items.Add(redoButtonItem);
            InitializeRedoItem();
            UpdateRedoHistoryItemProperties();
        }
        /// <summary>
        /// The undo items are created before the redo items. Each creation runs its own update
        /// methods.
        /// </summary>
        protected override void OnInitialized(EventArgs e) {
            base.OnInitialized(e);
            CreateUndoItem();
            CreateRedoItem();
        }
        protected virtual void InitializeUndoItem() {
            UpdateUndoItemProperties();
            SwitchVisibilityFor(undoSplitItem, undoButtonItem, UndoMode);
        }
        protected virtual void InitializeRedoItem() {
            UpdateRedoItemProperties();
            SwitchVisibilityFor(redoSplitItem, redoButtonItem, RedoMode);
        }
        /// <summary>
        /// With no adapter the commands are set to null. Otherwise both buttons bind to the
        /// adapter's UndoCommand by path, so replacing the command on the adapter later updates the
        /// buttons.
        /// </summary>
        protected virtual void UpdateUndoItemProperties() {
            if(!IsInitialized)
                return;
            if(HistoryAdapter == null) {
                undoButtonItem.Command = null;
                undoSplitItem.Command = null;
                return;
            }
            BindingOperations.SetBinding(undoButtonItem, BarItem.CommandProperty, new Binding() { Source = HistoryAdapter, Path = new PropertyPath("UndoCommand") });
            BindingOperations.SetBinding(undoSplitItem, BarItem.CommandProperty, new Binding() { Source = HistoryAdapter, Path = new PropertyPath("UndoCommand") });
        }
        /// <summary>
        /// The styles are copied first, so they apply even when no adapter is set. The list's
        /// ItemLinksSource is then bound to UndoActions or set to null.
        /// </summary>
        protected virtual void UpdateUndoHistoryItemProperties() {
            if(!IsInitialized)
                return;
            undoHistoryItem.ItemStyle = ItemStyle;
            undoHistoryItem.ItemStyleSelector = ItemStyleSelector;
            if(HistoryAdapter == null) {
                undoHistoryItem.ItemLinksSource = null;
                return;
            }
            BindingOperations.SetBinding(undoHistoryItem, BarLinkContainerItem.ItemLinksSourceProperty, new Binding() { Source = HistoryAdapter, Path = new PropertyPath("UndoActions") });
        }
        /// <summary>
        /// Mirrors UpdateUndoItemProperties, using the adapter's RedoCommand.
        /// </summary>
        protected virtual void UpdateRedoItemProperties() {
            if(!IsInitialized)
                return;
            if(HistoryAdapter == null) {
                redoButtonItem.Command = null;
                redoSplitItem.Command = null;
                return;
            }
            BindingOperations.SetBinding(redoButtonItem, BarItem.CommandProperty, new Binding() { Source = HistoryAdapter, Path = new PropertyPath("RedoCommand") });
            BindingOperations.SetBinding(redoSplitItem, BarItem.CommandProperty, new Binding() { Source = HistoryAdapter, Path = new PropertyPath("RedoCommand") });
        }
        /// <summary>
        /// Mirrors UpdateUndoHistoryItemProperties, using RedoActions.
        /// </summary>
        protected virtual void UpdateRedoHistoryItemProperties() {
            if(!IsInitialized)
                return;
            redoHistoryItem.ItemStyle = ItemStyle;
            redoHistoryItem.ItemStyleSelector = ItemStyleSelector;
            if(HistoryAdapter == null) {
                redoHistoryItem.ItemLinksSource = null;
                return;
            }
            BindingOperations.SetBinding(redoHistoryItem, BarLinkContainerItem.ItemLinksSourceProperty, new Binding() { Source = HistoryAdapter, Path = new PropertyPath("RedoActions") });
        }
        /// <summary>
        /// Only the number of actions reaches the command, not the actions themselves; three
        /// actions lead to UndoCommand.Execute(3). With and Do skip the call when the adapter or
        /// its command is null, and CanExecute is not consulted here.
        /// </summary>
        protected internal virtual void UndoActions(ReadOnlyCollection<object> actions) {
            HistoryAdapter.With(x => x.UndoCommand).Do(x => x.Execute(actions.Count));
        }
        /// <summary>
        /// Same as UndoActions, passing the count to RedoCommand.
        /// </summary>
        protected internal virtual void RedoActions(ReadOnlyCollection<object> actions) {
            HistoryAdapter.With(x => x.RedoCommand).Do(x => x.Execute(actions.Count));
        }
        #region Links
        #region ILinksHolder
        CustomizedBarItemLinkCollection ILinksHolder.CustomizedItems { get { return customizedItems; } }
        BarItemLinkCollection ILinksHolder.Links { get { return links; } }
        CommonBarItemCollection ILinksHolder.Items { get { return items; } }
        /// <summary>
        /// There is no ItemsSource, so links come only from the items created in OnInitialized.
        /// </summary>
        IEnumerable ILinksHolder.ItemsSource { get { return null; } }
        /// <summary>
        /// The links actually shown come from mergedChildren, which combines this holder with any
        /// holders merged into it through Merge.
        /// </summary>
        BarItemLinkCollection ILinksHolder.ActualLinks { get { return mergedChildren.ActualLinks; } }
        ILinksHolder ILinksHolder.MergedParent { get; set; }
        void ILinksHolder.Merge(ILinksHolder holder) {
            this.mergedChildren.Add(holder);
        }
        void ILinksHolder.UnMerge(ILinksHolder holder) {
            this.mergedChildren.Remove(holder);
        }
        void ILinksHolder.UnMerge() {
            this.mergedChildren.Clear();
        }
        GlyphSize ILinksHolder.ItemsGlyphSize { get { return GlyphSize.Default; } }
        /// <summary>
        /// Custom glyphs are reported as 16 by 16, while ItemsGlyphSize and
        /// GetDefaultItemsGlyphSize always return Default.
        /// </summary>
        Size ILinksHolder.CustomItemsGlyphSize { get { return new Size(16, 16); } }
        bool ILinksHolder.ShowDescription { get { return false; } }
        GlyphSize ILinksHolder.GetDefaultItemsGlyphSize(LinkContainerType linkContainerType) {
            return GlyphSize.Default;
        }
        /// <summary>
        /// Enumerates only the tracked logical children, meaning the current adapter, not the undo
        /// and redo buttons.
        /// </summary>
        IEnumerator ILinksHolder.GetLogicalChildrenEnumerator() {
            return logicalChildrenContainerItems.GetEnumerator();
        }
        void ILinksHolder.OnLinkAdded(BarItemLinkBase link) {
        }
        void ILinksHolder.OnLinkRemoved(BarItemLinkBase link) {
        }
        /// <summary>
        /// Reports this holder to the bar system as the BarLinkContainerItem kind.
        /// </summary>
        LinksHolderType ILinksHolder.HolderType {
            get { return LinksHolderType.BarLinkContainerItem; }
        }
        ImmediateActionsManager ILinksHolder.ImmediateActionsManager {
            get { return immediateActionsManager; }
        }
        event ValueChangedEventHandler<BarItemLinkCollection> ILinksHolder.ActualLinksChanged {
            add { mergedChildren.ActualLinksChanged += value; }
            remove { mergedChildren.ActualLinksChanged -= value; }
        }
        MergedLinksHolderCollection ILinksHolder.MergedChildren {
            get { return mergedChildren; }
        }
        #endregion
        /// <summary>
        /// The child is recorded in the list before the base call, so LogicalChildren already
        /// includes it. RemoveLogicalChild reverses both steps.
        /// </summary>
        void ILogicalChildrenContainer.AddLogicalChild(object child) {
            logicalChildrenContainerItems.Add(child);
            base.AddLogicalChild(child);
        }
        void ILogicalChildrenContainer.RemoveLogicalChild(object child) {
            logicalChildrenContainerItems.Remove(child);
            base.RemoveLogicalChild(child);
        }
        /// <summary>
        /// The WPF logical tree sees exactly what GetLogicalChildrenEnumerator yields.
        /// </summary>
        protected override IEnumerator LogicalChildren {
            get { return ((ILinksHolder)this).GetLogicalChildrenEnumerator(); }
        }
        #region IInplaceLinksHolder
        /// <summary>
        /// Always reports itself as expanded, and Update does nothing.
        /// </summary>
        bool? IInplaceLinksHolder.IsExpanded { get { return true; } }
        event ValueChangedEventHandler<bool?> isExpandedChanged;
        event ValueChangedEventHandler<bool?> IInplaceLinksHolder.IsExpandedChanged {
            add { isExpandedChanged += value; }
            remove { isExpandedChanged -= value; }
        }
        void IInplaceLinksHolder.Update() { }
        #endregion
        #endregion
    }
}
