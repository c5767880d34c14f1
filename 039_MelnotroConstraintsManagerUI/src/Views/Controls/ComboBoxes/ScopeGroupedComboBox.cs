/*
 * An editable, filterable combo box over items that implement IScopeData. Its item list is cut
 * down to items whose Type equals InternalScopeType and whose Name contains the typed text, and it
 * is sorted with predefined items first and then by name. InternalScopeType is the scope being
 * browsed while editing and can be cycled through AvailableScopes. CurrentScopeType and
 * CurrentItem hold the committed result. The first text change takes a snapshot of the committed
 * item and scope. Tab, Return, focus loss or a clicked item then commit the selected item, or
 * restore the snapshot when nothing is selected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Melnotro.Controls.Wpf;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using TextBox = Melnotro.Controls.Wpf.TextBox;

namespace Melnotro.ConstraintsManager.UI.Views.Controls.ComboBoxes;

/// <summary>
/// OnApplyTemplate looks up this part. If the template does not supply it, editTextBox stays null
/// and text-change and cancel-edit tracking never run.
/// </summary>
[TemplatePart(Name = PartEditableTextBox, Type = typeof(TextBox))]
public class ScopeGroupedComboBox : Melnotro.Controls.Wpf.ComboBox
{
	private const string PartEditableTextBox = "PART_EditableTextBox";

	/// <summary>
	/// Text as it stood at the end of OnPreviewKeyDown, before the key's character reaches the
	/// text. OnKeyUp compares against it to tell whether the key changed the text.
	/// </summary>
	private string oldFilter = string.Empty;

	/// <summary>
	/// Text after the last filtering key up. Escape restores it, and ClearFilter and OnClear reset
	/// it to empty.
	/// </summary>
	private string currentFilter = string.Empty;

	private ICommand nextScopeCommand;

	private ICommand prevScopeCommand;

	private ICommand clearCommand;

	private TextBox editTextBox;

	/// <summary>
	/// Snapshot of CurrentItem taken by OnTextChanged when an edit starts; null means no snapshot
	/// is held. If CurrentItem itself is null, the snapshot stays null and is retaken on every text
	/// change.
	/// </summary>
	private object oldCurrentItem;

	/// <summary>
	/// Scope that CancelChanges restores; it is set with the snapshot and whenever CurrentItem
	/// becomes an IScopeData.
	/// </summary>
	private ScopeType oldScopeType;

	/// <summary>
	/// Ordered list that NextScopeCommand and PrevScopeCommand cycle through; replacing it resets
	/// InternalScopeType to CurrentScopeType.
	/// </summary>
	public static readonly DependencyProperty AvailableScopesProperty = DependencyProperty.Register("AvailableScopes", typeof(IList<ScopeType>), typeof(ScopeGroupedComboBox), new PropertyMetadata(null, OnAvailableScopesChanged));

	/// <summary>
	/// Committed scope; each change is copied into InternalScopeType so the filter follows it.
	/// </summary>
	public static readonly DependencyProperty CurrentScopeTypeProperty = DependencyProperty.Register("CurrentScopeType", typeof(ScopeType), typeof(ScopeGroupedComboBox), new PropertyMetadata(ScopeType.Generic, OnScopeTypeChanged));

	public static readonly DependencyProperty HasTextProperty = DependencyProperty.Register("HasText", typeof(bool), typeof(ScopeGroupedComboBox), new PropertyMetadata(false));

	/// <summary>
	/// Scope used by FilterItem. There is no change callback, so only writes through the CLR
	/// property refresh the view; a binding or a direct SetValue leaves the list stale.
	/// </summary>
	public static readonly DependencyProperty InternalScopeTypeProperty = DependencyProperty.Register("InternalScopeType", typeof(ScopeType), typeof(ScopeGroupedComboBox), new PropertyMetadata(ScopeType.Generic, null));

	public static readonly DependencyProperty ToggleButtonStyleProperty = DependencyProperty.Register("ToggleButtonStyle", typeof(Style), typeof(ScopeGroupedComboBox), new PropertyMetadata(null, (PropertyChangedCallback?)null));

	public static readonly DependencyProperty ContentMarginProperty = DependencyProperty.Register("ContentMargin", typeof(Thickness), typeof(ScopeGroupedComboBox), new PropertyMetadata(new Thickness(0.0)));

	public static readonly DependencyProperty FocusBrushProperty = DependencyProperty.Register("FocusBrush", typeof(Brush), typeof(ScopeGroupedComboBox), new PropertyMetadata(Brushes.Black));

	public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(ScopeGroupedComboBox), new PropertyMetadata(new CornerRadius(0.0)));

	public static readonly DependencyProperty OpenedCornerRadiusProperty = DependencyProperty.Register("OpenedCornerRadius", typeof(CornerRadius), typeof(ScopeGroupedComboBox), new PropertyMetadata(new CornerRadius(0.0)));

	public static readonly DependencyProperty PopUpCornerRadiusProperty = DependencyProperty.Register("PopUpCornerRadius", typeof(CornerRadius), typeof(ScopeGroupedComboBox), new PropertyMetadata(new CornerRadius(0.0)));

	public static readonly DependencyProperty PopupContentTemplateProperty = DependencyProperty.Register("PopupContentTemplate", typeof(ControlTemplate), typeof(ScopeGroupedComboBox), new PropertyMetadata(null, PopupContentTemplateChanged));

	public static readonly DependencyProperty PopupMaxWidthProperty = DependencyProperty.Register("PopupMaxWidth", typeof(double), typeof(ScopeGroupedComboBox), new PropertyMetadata(double.PositiveInfinity));

	public static readonly DependencyProperty ShowMoreButtonProperty = DependencyProperty.Register("ShowMoreButton", typeof(bool), typeof(ScopeGroupedComboBox), new PropertyMetadata(false));

	public static readonly DependencyProperty MoreButtonCommandProperty = DependencyProperty.Register("MoreButtonCommand", typeof(ICommand), typeof(ScopeGroupedComboBox), new PropertyMetadata(null, (PropertyChangedCallback?)null));

	public static readonly DependencyProperty MoreButtonCommandParameterProperty = DependencyProperty.Register("MoreButtonCommandParameter", typeof(object), typeof(ScopeGroupedComboBox), new PropertyMetadata(null, (PropertyChangedCallback?)null));

	public static readonly DependencyProperty MoreButtonContentProperty = DependencyProperty.Register("MoreButtonContent", typeof(object), typeof(ScopeGroupedComboBox), new PropertyMetadata(null, (PropertyChangedCallback?)null));

	/// <summary>
	/// Read-only; PopupContentTemplateChanged keeps it true exactly when PopupContentTemplate is
	/// non-null.
	/// </summary>
	public static readonly DependencyPropertyKey ShowCustomPopupContentPropertyKey = DependencyProperty.RegisterReadOnly("ShowCustomPopupContent", typeof(bool), typeof(ScopeGroupedComboBox), new PropertyMetadata(false));

	public static readonly DependencyProperty ShowCustomPopupContentProperty = ShowCustomPopupContentPropertyKey.DependencyProperty;

	public static readonly DependencyProperty DropDownPopUpPaddingProperty = DependencyProperty.Register("DropDownPopUpPadding", typeof(Thickness), typeof(ScopeGroupedComboBox), new PropertyMetadata(new Thickness(0.0)));

	public static readonly DependencyProperty MissingValueProperty = DependencyProperty.Register("MissingValue", typeof(object), typeof(ScopeGroupedComboBox), new PropertyMetadata(null, MissingValueChanged));

	public static readonly DependencyProperty MissingValueTemplateProperty = DependencyProperty.Register("MissingValueTemplate", typeof(DataTemplate), typeof(ScopeGroupedComboBox), new PropertyMetadata((PropertyChangedCallback?)null));

	/// <summary>
	/// Set by CalculateShowMissingValue to MissingValue non-null and no selected item; within this
	/// class it is recomputed only when MissingValue changes.
	/// </summary>
	public static readonly DependencyPropertyKey IsShowingMissingValuePropertyKey = DependencyProperty.RegisterReadOnly("IsShowingMissingValue", typeof(bool), typeof(ScopeGroupedComboBox), new PropertyMetadata(false));

	public static readonly DependencyProperty IsShowingMissingValueProperty = IsShowingMissingValuePropertyKey.DependencyProperty;

	public static readonly DependencyProperty ImmediatePopupProperty = DependencyProperty.Register("ImmediatePopup", typeof(bool), typeof(ScopeGroupedComboBox), new PropertyMetadata(false));

	/// <summary>
	/// Zero, the default, leaves MaxDropDownHeight alone; the value is only checked in
	/// OnApplyTemplate when deciding whether to hook DropDownOpened.
	/// </summary>
	public static readonly DependencyProperty MaxDropDownItemsProperty = DependencyProperty.Register("MaxDropDownItems", typeof(int), typeof(ScopeGroupedComboBox), new PropertyMetadata(0));

	public static readonly DependencyProperty CustomTextValidationProperty = DependencyProperty.Register("CustomTextValidation", typeof(object), typeof(ScopeGroupedComboBox), new PropertyMetadata((PropertyChangedCallback?)null));

	public static readonly DependencyProperty AllowCustomTextProperty = DependencyProperty.Register("AllowCustomText", typeof(bool), typeof(ScopeGroupedComboBox), new PropertyMetadata(true));

	/// <summary>
	/// Committed selection; its callback copies the item's scope and name into the control.
	/// </summary>
	public static readonly DependencyProperty CurrentItemProperty = DependencyProperty.Register("CurrentItem", typeof(object), typeof(ScopeGroupedComboBox), new PropertyMetadata(null, OnCurrentItemChanged));

	/// <summary>
	/// Set by a mouse press on an item container so that the next OnSelectionChanged commits the
	/// selection and then clears the flag.
	/// </summary>
	private bool updateSelection;

	static ScopeGroupedComboBox()
	{
		DefaultStyleKeyProperty.OverrideMetadata(typeof(ScopeGroupedComboBox), new FrameworkPropertyMetadata(typeof(ScopeGroupedComboBox)));
	}

	public bool HasText
	{
		get
		{
			return (bool)GetValue(HasTextProperty);
		}
		// Only this class updates it; CanClear reads it, so ClearCommand is enabled only while
		// there is text.
		private set
		{
			SetValue(HasTextProperty, value);
		}
	}

	public object CurrentItem
	{
		get
		{
			return GetValue(CurrentItemProperty);
		}
		set
		{
			SetValue(CurrentItemProperty, value);
		}
	}

	public bool AllowCustomText
	{
		get
		{
			return (bool)GetValue(AllowCustomTextProperty);
		}
		set
		{
			SetValue(AllowCustomTextProperty, value);
		}
	}

	public int MaxDropDownItems
	{
		get
		{
			return (int)GetValue(MaxDropDownItemsProperty);
		}
		set
		{
			SetValue(MaxDropDownItemsProperty, value);
		}
	}

	public object CustomTextValidation
	{
		get
		{
			return GetValue(CustomTextValidationProperty);
		}
		set
		{
			SetValue(CustomTextValidationProperty, value);
		}
	}

	public bool ImmediatePopup
	{
		get
		{
			return (bool)GetValue(ImmediatePopupProperty);
		}
		set
		{
			SetValue(ImmediatePopupProperty, value);
		}
	}

	public Thickness DropDownPopUpPadding
	{
		get
		{
			return (Thickness)GetValue(DropDownPopUpPaddingProperty);
		}
		set
		{
			SetValue(DropDownPopUpPaddingProperty, value);
		}
	}

	public bool ShowCustomPopupContent
	{
		get
		{
			return (bool)GetValue(ShowCustomPopupContentProperty);
		}
		private set
		{
			SetValue(ShowCustomPopupContentPropertyKey, value);
		}
	}

	public double PopupMaxWidth
	{
		get
		{
			return (double)GetValue(PopupMaxWidthProperty);
		}
		set
		{
			SetValue(PopupMaxWidthProperty, value);
		}
	}

	public ControlTemplate PopupContentTemplate
	{
		get
		{
			return (ControlTemplate)GetValue(PopupContentTemplateProperty);
		}
		set
		{
			SetValue(PopupContentTemplateProperty, value);
		}
	}

	public CornerRadius PopUpCornerRadius
	{
		get
		{
			return (CornerRadius)GetValue(PopUpCornerRadiusProperty);
		}
		set
		{
			SetValue(PopUpCornerRadiusProperty, value);
		}
	}

	public CornerRadius OpenedCornerRadius
	{
		get
		{
			return (CornerRadius)GetValue(OpenedCornerRadiusProperty);
		}
		set
		{
			SetValue(OpenedCornerRadiusProperty, value);
		}
	}

	public CornerRadius CornerRadius
	{
		get
		{
			return (CornerRadius)GetValue(CornerRadiusProperty);
		}
		set
		{
			SetValue(CornerRadiusProperty, value);
		}
	}

	public Brush FocusBrush
	{
		get
		{
			return (Brush)GetValue(FocusBrushProperty);
		}
		set
		{
			SetValue(FocusBrushProperty, value);
		}
	}

	public Thickness ContentMargin
	{
		get
		{
			return (Thickness)GetValue(ContentMarginProperty);
		}
		set
		{
			SetValue(ContentMarginProperty, value);
		}
	}

	public Style ToggleButtonStyle
	{
		get
		{
			return (Style)GetValue(ToggleButtonStyleProperty);
		}
		set
		{
			SetValue(ToggleButtonStyleProperty, value);
		}
	}

	public ICommand MoreButtonCommand
	{
		get
		{
			return (ICommand)GetValue(MoreButtonCommandProperty);
		}
		set
		{
			SetValue(MoreButtonCommandProperty, value);
		}
	}

	public object MoreButtonContent
	{
		get
		{
			return GetValue(MoreButtonContentProperty);
		}
		set
		{
			SetValue(MoreButtonContentProperty, value);
		}
	}

	public bool ShowMoreButton
	{
		get
		{
			return (bool)GetValue(ShowMoreButtonProperty);
		}
		set
		{
			SetValue(ShowMoreButtonProperty, value);
		}
	}

	public object MissingValue
	{
		get
		{
			return GetValue(MissingValueProperty);
		}
		set
		{
			SetValue(MissingValueProperty, value);
		}
	}

	public DataTemplate MissingValueTemplate
	{
		get
		{
			return (DataTemplate)GetValue(MissingValueTemplateProperty);
		}
		set
		{
			SetValue(MissingValueTemplateProperty, value);
		}
	}

	public bool IsShowingMissingValue
	{
		get
		{
			return (bool)GetValue(IsShowingMissingValueProperty);
		}
		private set
		{
			SetValue(IsShowingMissingValuePropertyKey, value);
		}
	}

	public object MoreButtonCommandParameter
	{
		get
		{
			return GetValue(MoreButtonCommandParameterProperty);
		}
		set
		{
			SetValue(MoreButtonCommandParameterProperty, value);
		}
	}

	public ScopeType InternalScopeType
	{
		get
		{
			return (ScopeType)GetValue(InternalScopeTypeProperty);
		}
		set
		{
			SetValue(InternalScopeTypeProperty, value);
			// FilterItem reads InternalScopeType, so the view must be re-filtered after every
			// change.
			RefreshFilter();
		}
	}

	public ScopeType CurrentScopeType
	{
		get
		{
			return (ScopeType)GetValue(CurrentScopeTypeProperty);
		}
		set
		{
			SetValue(CurrentScopeTypeProperty, value);
		}
	}

	public IList<ScopeType> AvailableScopes
	{
		get
		{
			return (IList<ScopeType>)GetValue(AvailableScopesProperty);
		}
		set
		{
			SetValue(AvailableScopesProperty, value);
		}
	}

	public ICommand ClearCommand
	{
		get
		{
			// Created on first read and cached, so bindings always get the same command instance.
			ICommand command = clearCommand;
			if (command == null)
			{
				command = (clearCommand = new SimpleCommand(OnClear, CanClear));
			}
			return command;
		}
	}

	public ICommand NextScopeCommand
	{
		get
		{
			ICommand command = nextScopeCommand;
			if (command == null)
			{
				// Enabled only with two or more scopes, so MoveNext never runs against a null or
				// empty list.
				command = (nextScopeCommand = new SimpleCommand(MoveNext, () => AvailableScopes?.Count > 1));
			}
			return command;
		}
	}

	/// <summary>
	/// Steps forward with wrap-around. For scopes [A, B, C] with C current, index 2 equals Count -
	/// 1, so A is chosen. A scope not in the list jumps to the first entry.
	/// </summary>
	private void MoveNext()
	{
		int index = AvailableScopes.IndexOf(InternalScopeType);
		if (index == -1)
		{
			InternalScopeType = AvailableScopes.FirstOrDefault();
			return;
		}
		InternalScopeType = ((index == AvailableScopes.Count - 1) ? AvailableScopes[0] : AvailableScopes[index + 1]);
	}

	public ICommand PrevScopeCommand
	{
		get
		{
			ICommand command = prevScopeCommand;
			if (command == null)
			{
				command = (prevScopeCommand = new SimpleCommand(MovePrev, () => AvailableScopes?.Count > 1));
			}
			return command;
		}
	}

	/// <summary>
	/// Steps backward with wrap-around; with A current at index 0, the last entry C is chosen. A
	/// scope not in the list jumps to the first entry.
	/// </summary>
	private void MovePrev()
	{
		int index = AvailableScopes.IndexOf(InternalScopeType);
		if (index == -1)
		{
			InternalScopeType = AvailableScopes.FirstOrDefault();
			return;
		}
		InternalScopeType = ((index == 0) ? AvailableScopes[AvailableScopes.Count - 1] : AvailableScopes[index - 1]);
	}

	/// <summary>
	/// A new scope list discards any scope being browsed and goes back to the committed one; the
	/// setter also refreshes the filter.
	/// </summary>
	private static void OnAvailableScopesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		if (d is ScopeGroupedComboBox { InternalScopeType: var currentScopeType } scopeGroupedComboBox && currentScopeType != scopeGroupedComboBox.CurrentScopeType)
		{
			scopeGroupedComboBox.InternalScopeType = scopeGroupedComboBox.CurrentScopeType;
		}
	}

	/// <summary>
	/// HasText is updated from the text before Text is replaced below. Only an IScopeData item
	/// pushes its scope and name into the control. Setting CurrentScopeType already copies the
	/// scope into InternalScopeType through OnScopeTypeChanged, and oldScopeType is aligned so that
	/// a later cancel returns to this item's scope. Null or other items change nothing else.
	/// </summary>
	private static void OnCurrentItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		if (d is ScopeGroupedComboBox scopeGroupedComboBox)
		{
			scopeGroupedComboBox.UpdateTextState();
			if (scopeGroupedComboBox.CurrentItem != null && scopeGroupedComboBox.CurrentItem is IScopeData scopeData)
			{
				scopeGroupedComboBox.CurrentScopeType = scopeData.Type;
				scopeGroupedComboBox.InternalScopeType = scopeData.Type;
				scopeGroupedComboBox.oldScopeType = scopeData.Type;
				scopeGroupedComboBox.Text = scopeData.Name;
			}
		}
	}

	private static void OnScopeTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		if (d is ScopeGroupedComboBox scopeGroupedComboBox)
		{
			scopeGroupedComboBox.InternalScopeType = scopeGroupedComboBox.CurrentScopeType;
		}
	}

	/// <summary>
	/// Empties the text and shows every item of the current scope in an open drop-down. A Generic
	/// browsing scope is replaced by the committed one, and that setter refreshes the view;
	/// otherwise the view is refreshed directly so the empty text takes effect. The text is emptied
	/// again after the refresh. The filter baselines are then reset and the selection dropped.
	/// </summary>
	private void OnClear()
	{
		base.Text = string.Empty;
		if (InternalScopeType == ScopeType.Generic)
		{
			InternalScopeType = CurrentScopeType;
		}
		else
		{
			RefreshFilter();
		}
		base.Text = string.Empty;
		oldFilter = string.Empty;
		currentFilter = base.Text;
		base.SelectedIndex = -1;
		base.IsDropDownOpen = true;
	}

	private bool CanClear()
	{
		return HasText;
	}

	public override void OnApplyTemplate()
	{
		base.OnApplyTemplate();
		editTextBox = GetTemplateChild(PartEditableTextBox) as TextBox;
		// The handler is removed before it is added, so re-applying the template never attaches it
		// twice.
		if (MaxDropDownItems > 0)
		{
			base.DropDownOpened -= ComboBoxDropDownOpened;
			base.DropDownOpened += ComboBoxDropDownOpened;
		}
		if (editTextBox != null)
		{
			editTextBox.TextChanged += OnTextChanged;
			// Same remove-then-add pairing, so a re-applied template does not attach CancelEdit
			// twice to the same text box.
			editTextBox.CancelEdit -= OnTextBoxCancelEdit;
			editTextBox.CancelEdit += OnTextBoxCancelEdit;
		}
	}

	private void UpdateTextState()
	{
		HasText = !string.IsNullOrEmpty(base.Text);
	}

	/// <summary>
	/// Commits the browsed scope and the selected item. Setting CurrentItem runs
	/// OnCurrentItemChanged, which rewrites Text and the scopes from the item. Clearing the
	/// snapshot lets the next edit take a fresh one.
	/// </summary>
	private void SubmitChanges()
	{
		CurrentScopeType = InternalScopeType;
		CurrentItem = base.SelectedItem;
		oldCurrentItem = null;
	}

	/// <summary>
	/// Restores the scope first, which re-filters the view, and then the snapshotted selection.
	/// Clearing the snapshot ends the edit.
	/// </summary>
	private void CancelChanges()
	{
		InternalScopeType = oldScopeType;
		base.SelectedItem = oldCurrentItem;
		oldCurrentItem = null;
	}

	private void OnTextBoxCancelEdit(object sender, RoutedEventArgs e)
	{
		CancelChanges();
	}

	/// <summary>
	/// Fires on every edit-box change, including changes made in code. A Generic browsing scope is
	/// swapped for the committed one, and empty text drops the selection. The snapshot is taken
	/// only when none is held, so it keeps the state from before the first keystroke of the edit.
	/// </summary>
	private void OnTextChanged(object sender, TextChangedEventArgs e)
	{
		HasText = !string.IsNullOrEmpty(editTextBox.Text);
		if (InternalScopeType == ScopeType.Generic)
		{
			InternalScopeType = CurrentScopeType;
		}
		if (!HasText)
		{
			base.SelectedIndex = -1;
		}
		if (oldCurrentItem == null)
		{
			oldCurrentItem = CurrentItem;
			oldScopeType = CurrentScopeType;
		}
	}

	private static void MissingValueChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs arg)
	{
		if (dependencyObject is ScopeGroupedComboBox scopeGroupedComboBox)
		{
			scopeGroupedComboBox.CalculateShowMissingValue();
		}
	}

	/// <summary>
	/// Example: a MissingValue is set and SelectedItem is null, so the flag becomes true; once an
	/// item is selected it becomes false, but only at the next MissingValue change.
	/// </summary>
	private void CalculateShowMissingValue()
	{
		IsShowingMissingValue = MissingValue != null && base.SelectedItem == null;
	}

	/// <summary>
	/// The height update is queued on the dispatcher instead of running inline. It takes the first
	/// container's rendered height times MaxDropDownItems; for example, 24 px × 8 items gives a
	/// MaxDropDownHeight of 192. If container 0 does not exist or has zero height, the current
	/// limit is kept.
	/// </summary>
	private void ComboBoxDropDownOpened(object sender, EventArgs e)
	{
		if (base.IsDropDownOpen)
		{
			base.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(UpdateMaxDropDownHeight));
		}
		void UpdateMaxDropDownHeight()
		{
			if (base.ItemContainerGenerator.ContainerFromIndex(0) is UIElement uIElement && uIElement.RenderSize.Height > 0.0)
			{
				base.MaxDropDownHeight = uIElement.RenderSize.Height * (double)MaxDropDownItems;
			}
		}
	}

	private static void PopupContentTemplateChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
	{
		ScopeGroupedComboBox scopeGroupedComboBox = (ScopeGroupedComboBox)dependencyObject;
		scopeGroupedComboBox.ShowCustomPopupContent = scopeGroupedComboBox.PopupContentTemplate != null;
	}

	/// <summary>
	/// Each generated ComboBoxItem is hooked for click and Return. ClearContainerForItemOverride
	/// removes the same handlers, so a cleared container does not keep calling into this control.
	/// </summary>
	protected override DependencyObject GetContainerForItemOverride()
	{
		DependencyObject containerForItemOverride = base.GetContainerForItemOverride();
		if (containerForItemOverride is ComboBoxItem comboBoxItem)
		{
			comboBoxItem.PreviewMouseLeftButtonDown += ComboBoxItemPreviewMouseLeftButtonDown;
			comboBoxItem.KeyDown += ComboBoxItemKeyDown;
		}
		return containerForItemOverride;
	}

	protected override void ClearContainerForItemOverride(DependencyObject element, object item)
	{
		base.ClearContainerForItemOverride(element, item);
		if (element is ComboBoxItem comboBoxItem)
		{
			comboBoxItem.PreviewMouseLeftButtonDown -= ComboBoxItemPreviewMouseLeftButtonDown;
			comboBoxItem.KeyDown -= ComboBoxItemKeyDown;
		}
	}

	private void ComboBoxItemKeyDown(object sender, KeyEventArgs e)
	{
		if (e.Key == Key.Return)
		{
			RaiseSelectionChanged(sender);
		}
	}

	/// <summary>
	/// The synthetic event is raised before the flag is set, so that call does not commit. The flag
	/// makes the next OnSelectionChanged commit through SubmitIfPossible.
	/// </summary>
	private void ComboBoxItemPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
	{
		RaiseSelectionChanged(sender);
		updateSelection = true;
	}

	/// <summary>
	/// Re-announces the current selection only on an enabled, editable control, for a container
	/// that is already selected, and when UndefinedValueService.GetValueDefined returns false for
	/// this control. SelectedItem is passed as both removed and added, and OnSelectionChanged is
	/// called directly so its commit logic runs.
	/// </summary>
	private void RaiseSelectionChanged(object item)
	{
		if (base.IsEnabled && !base.IsReadOnly)
		{
			ComboBoxItem comboBoxItem = item as ComboBoxItem;
			if (comboBoxItem != null && comboBoxItem.IsSelected && !UndefinedValueService.GetValueDefined(this))
			{
				OnSelectionChanged(new SelectionChangedEventArgs(Selector.SelectionChangedEvent, new List<object> { base.SelectedItem }, new List<object> { base.SelectedItem }));
			}
		}
	}

	/// <summary>
	/// The sort and the filter go onto the shared default view of the collection, so other controls
	/// bound to the same collection see them too. Items must expose IsPredefined and Name;
	/// predefined items come first and ties are ordered by name. With an existing filter, the
	/// combined multicast predicate returns the result of the last delegate invoked, which is
	/// FilterItem. The prior selection is put back if the new view still contains it.
	/// </summary>
	protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
	{
		if (newValue != null)
		{
			object selectedItem = base.SelectedItem;
			ICollectionView defaultView = CollectionViewSource.GetDefaultView(newValue);
			defaultView.SortDescriptions.Add(new SortDescription("IsPredefined", ListSortDirection.Descending));
			defaultView.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
			defaultView.Filter = (Predicate<object>)Delegate.Combine(defaultView.Filter, new Predicate<object>(FilterItem));
			if (defaultView?.Contains(selectedItem) ?? false)
			{
				base.SelectedItem = selectedItem;
			}
		}
		if (oldValue != null)
		{
			// Delegate.Remove matches on target and method, so a new delegate for FilterItem
			// removes the one added earlier.
			ICollectionView oldView = CollectionViewSource.GetDefaultView(oldValue);
			if (oldView != null && oldView.Filter != null)
			{
				oldView.Filter = (Predicate<object>)Delegate.Remove(oldView.Filter, new Predicate<object>(FilterItem));
			}
		}
		base.OnItemsSourceChanged(oldValue, newValue);
	}

	/// <summary>
	/// A missing edit box counts as no text. The base call raises SelectionChanged before any
	/// commit, and the flag is cleared afterwards so that only one selection change commits per
	/// click.
	/// </summary>
	protected override void OnSelectionChanged(SelectionChangedEventArgs e)
	{
		HasText = !string.IsNullOrEmpty(editTextBox?.Text);
		base.OnSelectionChanged(e);
		if (updateSelection)
		{
			SubmitIfPossible();
			updateSelection = false;
		}
	}

	/// <summary>
	/// Tab commits or reverts and then lets the base move focus. Return commits or reverts, selects
	/// all text, and skips the base handling. Escape closes the list, drops the selection and puts
	/// back the last filter text, without touching the snapshot. Down also opens the list. The text
	/// is recorded after every key for OnKeyUp to compare against.
	/// </summary>
	protected override void OnPreviewKeyDown(KeyEventArgs e)
	{
		switch (e.Key)
		{
		case Key.Tab:
			SubmitIfPossible();
			base.OnPreviewKeyDown(e);
			break;
		case Key.Return:
			SubmitIfPossible();
			editTextBox?.SelectAll();
			break;
		case Key.Escape:
			base.IsDropDownOpen = false;
			base.SelectedIndex = -1;
			base.Text = currentFilter;
			editTextBox?.SelectAll();
			break;
		default:
			if (e.Key == Key.Down)
			{
				base.IsDropDownOpen = true;
			}
			base.OnPreviewKeyDown(e);
			break;
		}
		oldFilter = base.Text;
	}

	/// <summary>
	/// A selected item is committed; with no selection the snapshot from the start of the edit is
	/// restored.
	/// </summary>
	private void SubmitIfPossible()
	{
		if (base.SelectedItem != null)
		{
			SubmitChanges();
		}
		else
		{
			CancelChanges();
		}
	}

	/// <summary>
	/// Tab, Return and Escape clear the filter so the whole current scope is listed again. Up and
	/// Down return early, so moving through the list neither re-filters nor calls the base handler.
	/// </summary>
	protected override void OnKeyUp(KeyEventArgs e)
	{
		switch (e.Key)
		{
		case Key.Tab:
		case Key.Return:
		case Key.Escape:
			ClearFilter();
			break;
		case Key.Up:
		case Key.Down:
			break;
		default:
			{
				if (base.Text != oldFilter)
				{
					// The typed text is saved and put back around the refresh so that it survives
					// the view being rebuilt. A selection whose text no longer matches what was
					// typed is dropped, and the text is restored again.
					string typedText = base.Text;
					RefreshFilter();
					base.Text = typedText;
					if (base.SelectedIndex != -1 && base.Text != base.Items[base.SelectedIndex].ToString())
					{
						base.SelectedIndex = -1;
						base.Text = typedText;
					}
					base.IsDropDownOpen = true;
					if (editTextBox != null)
					{
						// int.MaxValue places the caret after the last character, so typing
						// continues at the end.
						editTextBox.SelectionStart = int.MaxValue;
					}
				}
				// Selects an item whose ToString equals the text exactly. The match is
				// case-sensitive, unlike the filter, and with duplicates the last matching index
				// wins. Items holds the filtered view, so indexes refer to the visible list.
				for (int j = 0; j < base.Items.Count; j++)
				{
					if (base.Text == base.Items[j].ToString())
					{
						base.SelectedIndex = j;
					}
				}
				base.OnKeyUp(e);
				currentFilter = base.Text;
				break;
			}
		}
	}

	/// <summary>
	/// Leaving the control commits a selected item or restores the snapshot, then shows the
	/// unfiltered scope list.
	/// </summary>
	protected override void OnPreviewLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
	{
		SubmitIfPossible();
		ClearFilter();
		base.OnPreviewLostKeyboardFocus(e);
	}

	/// <summary>
	/// Re-runs the sort and FilterItem over the default view; with no ItemsSource there is nothing
	/// to refresh.
	/// </summary>
	private void RefreshFilter()
	{
		if (base.ItemsSource != null)
		{
			CollectionViewSource.GetDefaultView(base.ItemsSource).Refresh();
		}
	}

	private void ClearFilter()
	{
		currentFilter = string.Empty;
		RefreshFilter();
	}

	/// <summary>
	/// Items that are null or not IScopeData are always hidden. Empty text keeps every item of
	/// InternalScopeType. Otherwise the match is a lower-cased substring test: with Text "mot", a
	/// Name of "Remote" passes if its Type matches. A null Text, or a null Name, passes on the
	/// scope test alone.
	/// </summary>
	private bool FilterItem(object value)
	{
		if (value == null)
		{
			return false;
		}
		if (value is IScopeData scopeData)
		{
			if (base.Text?.Length == 0)
			{
				return scopeData.Type == InternalScopeType;
			}
			return (scopeData.Name?.ToLower().Contains(base.Text?.ToLower() ?? string.Empty) ?? true) && scopeData.Type == InternalScopeType;
		}
		return false;
	}
}
