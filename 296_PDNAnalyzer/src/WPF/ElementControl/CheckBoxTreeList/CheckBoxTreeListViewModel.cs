/*
 * Models a bindable list of check box items in which parent items show a tri-state summary of
 * their children. Each ItemData keeps its own leaf flag, a parent link and a child list. A
 * parent's Selected is computed from its children rather than stored, and every write is handed to
 * a callback supplied by the owner instead of changing the item. RefreshVisual has to be called
 * after state changes so bindings reread the computed values. The outer view model holds the item
 * collection, replaces it wholesale and collects the content objects of items that read as
 * checked.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using PDNAnalyzer.WPF.ViewModel;

namespace PDNAnalyzer.WPF.ElementControl.CheckBoxTreeList
{
    public class CheckBoxTreeListViewModel : ViewModelBase
    {
        /// <summary>
        /// internal class with a data items
        /// </summary>
        public class ItemData : ViewModelBase
        {
            private Action<ItemData, bool?> onSelectionChanged = (item, newValue) =>
            {
                return;
            };

            /// <summary>
            /// Indent added per tree level in VisualOffset.
            /// </summary>
            private const int OneLevelOffset = 20; // pixels

            public string Text { get; set; }
            public ItemData Parent { get; set; }
            public List<ItemData> Children { get; set; }

            /// <summary>
            /// Creates a detached item: Parent starts null and Children empty, so linking into a
            /// tree is left to the caller, and DepthLevel counts levels only once Parent is set.
            /// </summary>
            public ItemData(object contentObject, string text, bool isSelected, int additionalOffset, Action<ItemData, bool?> onSelectionChanged)
            {
                ContentObject = contentObject;
                Text = text;
                additionalVisualOffset = additionalOffset;
                this.onSelectionChanged = onSelectionChanged;
                this.isSelected = isSelected;
                Parent = null;
                Children = new List<ItemData>();
            }

            public object ContentObject { get; set; }
            
            /// <summary>
            /// For a parent the value is derived from its children through
            /// AccumulatedChildrenState; for a leaf it is the flag given to the constructor. The
            /// setter stores nothing: it forwards the requested value, including null from a
            /// three-state check box, to the selection callback.
            /// </summary>
            public bool? Selected
            {
                get
                {
                    if (HasChildren)
                        return AccumulatedChildrenState; // пробрасываем состояние дочернего элемента
                    else
                        return isSelected;
                }
                set
                {
                    onSelectionChanged(this, value);
                }
            }

            /// <summary>
            /// Binding-facing wrapper: a disabled item always shows unchecked and ignores writes,
            /// while an enabled one passes straight through to Selected.
            /// </summary>
            public bool? SelectedVisual
            {
                get
                {
                    if (false == IsEnabled)
                        return false;

                    return this.Selected;
                }
                set
                {
                    if (false == IsEnabled)
                        return; // не даем даже поставить флаг

                    this.Selected = value;
                }
            }

            private bool isSelected = false;

            private bool isEnabled = true;
            public bool IsEnabled
            {
                get => isEnabled;
                private set => SetProperty(ref isEnabled, value);
            }

            /// <summary>
            /// Raises notifications for all visual properties as well, because SelectedVisual
            /// depends on IsEnabled.
            /// </summary>
            public void SetEnabled(bool enabled)
            {
                IsEnabled = enabled;
                RefreshVisual();
            }

            /// <summary>
            /// Computed properties raise no notifications of their own, so this has to be called
            /// after an item's or its children's state changes for the check box to redraw.
            /// </summary>
            public void RefreshVisual()
            {
                OnPropertyChanged(nameof(Selected));
                OnPropertyChanged(nameof(SelectedVisual));
                OnPropertyChanged(nameof(IsThreeState));
                OnPropertyChanged(nameof(IsEnabled));
            }

            /// <summary>
            /// True exactly when Selected is null, meaning the children are mixed; it lets the
            /// check box show the indeterminate state.
            /// </summary>
            public bool IsThreeState
            {
                get => false == Selected.HasValue;
            }
            /// <summary>
            /// Counts ancestors by walking Parent links recursively: a root is 0, its child 1, a
            /// grandchild 2.
            /// </summary>
            public int DepthLevel
            {
                get
                {
                    if (null != Parent)
                    {
                        return Parent.DepthLevel + 1;
                    }
                    return 0;
                }
            }

            // можно добавить смещение, которое будет зависить от определенного параметра (в зависимости от ситуации). 
            // для добавления смещения необходимо для общего смещения элемента используется DepthLevel, при этом значение Left Margin равняется
            // (additionalVisualOffset + DepthLevel) * OneLevelOffset
            private int additionalVisualOffset;
            /// <summary>
            /// Example: additionalVisualOffset 1 at depth 2 gives (1 + 2) * 20 = 60 pixels of
            /// indent.
            /// </summary>
            public int VisualOffset => (additionalVisualOffset + DepthLevel) * OneLevelOffset;

            public bool HasChildren => Children.Count > 0;

            /// <summary>
            /// Pushes the same value to each direct child through its Selected setter, so each
            /// child's callback runs; grandchildren are not visited here.
            /// </summary>
            public void SelectAllChildren(bool allChildrenSelected)
            {
                foreach( var child in Children)
                {
                    child.Selected = allChildrenSelected;
                }
            }

            // если все элементы выделены, то true
            // если все не выделены, то false
            // если часть выделены, а часть не, то null.
            // === учитывается состояние дочерних элементов, иерархия - или конечный файзи
            public bool? AccumulatedChildrenState
            {
                // Stops early at the first null child or as soon as both values have been seen.
                // Examples: {true, true} gives true, {false, false} gives false, {true, false}
                // gives null, {true, null} gives null. With no children it returns false, though
                // Selected only consults it when children exist.
                get
                {
                    bool hasTrue= false, hasFalse = false;
                    foreach(var child in Children)
                    {
                        if (false == child.Selected.HasValue)
                            return null;

                        if (true == child.Selected.Value)
                            hasTrue = true;
                        else
                            hasFalse = true;

                        // both flags? return null
                        if ((hasTrue) && (hasFalse))
                            return null;
                    }

                    return hasTrue;
                }
            }
        }

        // visiubility property
        public ObservableCollection<ItemData> Items { get; }
        public string Caption { get; set; }

        /// <summary>
        /// Items is created once here and never reassigned, so bindings to it stay valid across
        /// Clear and FillList.
        /// </summary>
        public CheckBoxTreeListViewModel(string caption)
        {
            Caption = caption;

            Items = new ObservableCollection<ItemData>();
        }

        /// <summary>
        /// удаление всех элементов из представления
        /// </summary>
        public void Clear()
        {
            Items.Clear();
        }

        /// <summary>
        /// заполнить все элементы для выбора
        /// </summary>
        /// <param name="items"></param>
        public void FillList(List<ItemData> items)
        {
            // Replaces the contents in place, with a reset followed by one add per item, rather
            // than swapping the collection object.
            Items.Clear();
            foreach (var item in items)
            {
                Items.Add(item);
            }
        }

        // informational methods

        public List<Object> ExtractSelectedContent()
        {
            // нельзя рекурсивно - т. к. список объектов плоский
            List<Object> extractedList = new List<Object>();

            // Items whose Selected is null (mixed children) or false are skipped; only items
            // reading true contribute their ContentObject, in list order.
            foreach (var item in Items)  // поиск верхних уровней
            {
                if ((false == item.Selected.HasValue)) // если не null
                    continue;

                if (false == item.Selected.Value)
                    continue;

                extractedList.Add(item.ContentObject);
            }
            return extractedList;
        }

    }
}
