/*
 * Shows a collection of checkable scope items and passes add and remove requests to commands
 * supplied by the owner, without changing the collection itself. Checkbox presses are caught in
 * the preview phase, toggled by hand and sent with the item's DataContext to RemoveItemCommand or
 * AddNewItemCommand. InternalAddItemCommand, exposed read-only for binding, clears the filter box
 * before it forwards to AddNewItemCommand. A missing or non-executable command turns a request
 * into a silent no-op.
 */
using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.ConstraintsManager.UI.Views.Controls.ComboBoxes;

namespace Melnotro.ConstraintsManager.UI.Views.Controls.Scopes;

public partial class MultiScopeControl : UserControl
{
    /// <summary>
    /// Registered read-only so only this control can assign the command, while bindings read the
    /// public DependencyProperty below.
    /// </summary>
    public static readonly DependencyPropertyKey InternalAddItemCommandPropertyKey =
        DependencyProperty.RegisterReadOnly(
            nameof(InternalAddItemCommand), typeof(ICommand), typeof(MultiScopeControl), new PropertyMetadata(null));

    public static readonly DependencyProperty InternalAddItemCommandProperty =
        InternalAddItemCommandPropertyKey.DependencyProperty;

    public static readonly DependencyProperty DescriptionProperty =
        DependencyProperty.Register(nameof(Description), typeof(string), typeof(MultiScopeControl),
            new PropertyMetadata(null));

    public static readonly DependencyProperty ScopeCollectionProperty =
        DependencyProperty.Register(nameof(ScopeCollection), typeof(IEnumerable), typeof(MultiScopeControl),
            new PropertyMetadata());

    public static readonly DependencyProperty AddNewItemCommandProperty =
        DependencyProperty.Register(nameof(AddNewItemCommand), typeof(ICommand), typeof(MultiScopeControl),
            new PropertyMetadata());

    public static readonly DependencyProperty RemoveItemCommandProperty =
        DependencyProperty.Register(nameof(RemoveItemCommand), typeof(ICommand), typeof(MultiScopeControl),
            new PropertyMetadata());

    public static readonly DependencyProperty SelectedScopePartProperty =
        DependencyProperty.Register(
            nameof(SelectedScopePart), typeof(IEnumerable), typeof(MultiScopeControl),
            new PropertyMetadata());

    public static readonly DependencyProperty IsMultiSelectAvailableProperty =
        DependencyProperty.Register(
            nameof(IsMultiSelectAvailable), typeof(bool), typeof(MultiScopeControl),
            new PropertyMetadata(false));

    public MultiScopeControl()
    {
        InitializeComponent();
        // Wraps OnAddItemExecute in a RelayCommand, and the command parameter becomes the item to
        // add.
        InternalAddItemCommand = new RelayCommand<object>(OnAddItemExecute);
    }

    private void OnAddItemExecute(object? item)
    {
        // Clears and resets the filter box before forwarding the add; both calls are skipped when
        // the part is absent.
        PART_FilterBox?.ClearCommand.Execute(null);
        PART_FilterBox?.ResetChanges();
        ExecuteAddItemCommand(item);
    }

    private void ExecuteAddItemCommand(object? item)
    {
        // CanExecute is checked with the same item, so a command that rejects the item is never
        // executed and no error is raised.
        if (AddNewItemCommand != null && AddNewItemCommand.CanExecute(item))
        {
            AddNewItemCommand.Execute(item);
        }
    }

    private void ExecuteRemoveItemCommand(object? item)
    {
        if (RemoveItemCommand != null && RemoveItemCommand.CanExecute(item))
        {
            RemoveItemCommand.Execute(item);
        }
    }

    public ICommand InternalAddItemCommand
    {
        get => (ICommand)GetValue(InternalAddItemCommandProperty);
        private set => SetValue(InternalAddItemCommandPropertyKey, value);
    }

    public ICommand RemoveItemCommand
    {
        get => (ICommand)GetValue(RemoveItemCommandProperty);
        set => SetValue(RemoveItemCommandProperty, value);
    }

    public ICommand AddNewItemCommand
    {
        get => (ICommand)GetValue(AddNewItemCommandProperty);
        set => SetValue(AddNewItemCommandProperty, value);
    }

    public IEnumerable ScopeCollection
    {
        get => (IEnumerable)GetValue(ScopeCollectionProperty);
        set => SetValue(ScopeCollectionProperty, value);
    }

    public bool IsMultiSelectAvailable
    {
        get => (bool)GetValue(IsMultiSelectAvailableProperty);
        set => SetValue(IsMultiSelectAvailableProperty, value);
    }

    public string Description
    {
        get => (string)GetValue(DescriptionProperty);
        set => SetValue(DescriptionProperty, value);
    }

    public IEnumerable SelectedScopePart
    {
        get => (IEnumerable)GetValue(SelectedScopePartProperty);
        set => SetValue(SelectedScopePartProperty, value);
    }


    private void OnCheckBoxPreviewMouseDown(object sender, MouseButtonEventArgs e)
    {
        if (sender is Melnotro.Controls.Wpf.CheckBox cb)
        {
            // A null IsChecked counts as unchecked, so an indeterminate box becomes checked and
            // its item is added.
            if (cb.IsChecked ?? false)
            {
                // The check state is set by hand before the command runs, and e.Handled below
                // stops the checkbox's own click handling from toggling it a second time.
                cb.IsChecked = false;
                ExecuteRemoveItemCommand(cb.DataContext);
            }
            else
            {
                cb.IsChecked = true;
                ExecuteAddItemCommand(cb.DataContext);
            }
            e.Handled = true;
        }
    }
}
