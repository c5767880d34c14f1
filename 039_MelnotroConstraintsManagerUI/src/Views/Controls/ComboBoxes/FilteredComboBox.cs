/*
 * Editable combo box that filters its items by the typed text and holds a selection back until the
 * user commits it. Typing refreshes the default collection view of ItemsSource, whose Filter
 * predicate FilterItem keeps items whose ToString contains the text, ignoring case. The first text
 * change of an edit records CurrentItem in oldCurrentItem. Tab, Enter, focus loss or a click on an
 * item commit SelectedItem into CurrentItem, or restore the recorded item when nothing is
 * selected, and CancelEdit from the text box restores it. oldFilter and currentFilter carry the
 * text between key events, so OnKeyUp refilters only when a key actually changed the text.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using ComboBox = Melnotro.Controls.Wpf.ComboBox;
using TextBox = Melnotro.Controls.Wpf.TextBox;

namespace Melnotro.ConstraintsManager.UI.Views.Controls.ComboBoxes
{
	/// <summary>
	/// Without a TextBox of this name in the template, typing does not update HasText or record the
	/// item being edited.
	/// </summary>
	[TemplatePart(Name = PartEditableTextBox, Type = typeof(TextBox))]
	public class FilteredComboBox : ComboBox
	{
		/// <summary>
		/// Tracks whether the editable text is non-empty, and is the condition that lets
		/// ClearCommand execute.
		/// </summary>
		public static readonly DependencyProperty HasTextProperty =
			DependencyProperty.Register(
				nameof(HasText),
				typeof(bool),
				typeof(FilteredComboBox),
				new PropertyMetadata(false));

		/// <summary>
		/// Holds the committed item, which only SubmitChanges and ResetChanges set here; each
		/// change recomputes HasText.
		/// </summary>
		public static readonly DependencyProperty CurrentItemProperty =
			DependencyProperty.Register(
				nameof(CurrentItem),
				typeof(object),
				typeof(FilteredComboBox),
				new PropertyMetadata(null, OnCurrentItemChanged));

		/// <summary>
		/// When true, ClearFilter also empties Text after Tab, Enter or focus loss.
		/// </summary>
		public static readonly DependencyProperty ClearValueAfterClearFilterProperty =
			DependencyProperty.Register(
				nameof(ClearValueAfterClearFilter),
				typeof(bool),
				typeof(FilteredComboBox),
				new PropertyMetadata(false));

		/// <summary>
		/// Item that was current when the edit began; submit, cancel and reset clear it, so null
		/// means no edit is pending.
		/// </summary>
		private object oldCurrentItem;
		private TextBox editTextBox;
		private ICommand clearCommand;

		private string oldFilter = string.Empty;
		private string currentFilter = string.Empty;

		private const string PartEditableTextBox = "PART_EditableTextBox";
		/// <summary>
		/// Set by a mouse press on an item so that the next pass through OnSelectionChanged commits
		/// the selection.
		/// </summary>
		private bool updateSelection;

		public bool ClearValueAfterClearFilter
		{
			get => (bool)GetValue(ClearValueAfterClearFilterProperty);
			set => SetValue(ClearValueAfterClearFilterProperty, value);
		}

		private static void OnCurrentItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var combobox = d as FilteredComboBox;
			combobox?.UpdateTextState();
		}

		private void UpdateTextState()
		{
			HasText = !string.IsNullOrEmpty(Text);
		}

		public ICommand ClearCommand => clearCommand ??= new SimpleCommand(OnClear, CanClear);

		private void OnClear()
		{
			// Text is emptied on both sides of the refresh, so every item passes FilterItem and
			// the text stays empty afterwards; the selection is then dropped and the full list
			// shown.
			Text = string.Empty;
			RefreshFilter();
			Text = string.Empty;
			currentFilter = Text;
			SelectedIndex = -1;
			IsDropDownOpen = true;
		}

		private bool CanClear() => HasText;

		public object CurrentItem
		{
			get => GetValue(CurrentItemProperty);
			set => SetValue(CurrentItemProperty, value);
		}

		public bool HasText
		{
			get => (bool)GetValue(HasTextProperty);
			set => SetValue(HasTextProperty, value);
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			editTextBox = Template.FindName(PartEditableTextBox, this) as TextBox;

			if (editTextBox is not null)
			{
				editTextBox.TextChanged += OnTextChanged;
				// Removing first keeps CancelEdit subscribed once even if the template is applied
				// again.
				editTextBox.CancelEdit -= OnTextBoxCancelEdit;
				editTextBox.CancelEdit += OnTextBoxCancelEdit;
			}
		}

		private void OnTextBoxCancelEdit(object sender, RoutedEventArgs e)
		{
			CancelChanges();
		}

		public void SubmitChanges()
		{
			CurrentItem = SelectedItem;
			oldCurrentItem = null;
		}

		public void CancelChanges()
		{
			SelectedItem = oldCurrentItem;
			oldCurrentItem = null;
		}

		/// <summary>
		/// Drops the pending edit and sets both CurrentItem and SelectedItem to null.
		/// </summary>
		public void ResetChanges()
		{
			oldCurrentItem = null;
			CurrentItem = oldCurrentItem;
			SelectedItem = oldCurrentItem;
		}

		/// <summary>
		/// Each generated container gets click and Enter handlers, which
		/// ClearContainerForItemOverride removes when the container is released.
		/// </summary>
		protected override DependencyObject GetContainerForItemOverride()
		{
			var container = base.GetContainerForItemOverride();

			if (container is ComboBoxItem comboBoxItem)
			{
				comboBoxItem.PreviewMouseLeftButtonDown += ComboBoxItemPreviewMouseLeftButtonDown;
				comboBoxItem.KeyDown += ComboBoxItemKeyDown;
			}

			return container;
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
			if (e.Key == Key.Enter)
			{
				RaiseSelectionChanged(sender);
			}
		}

		private void ComboBoxItemPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			RaiseSelectionChanged(sender);
			// Set after the re-raise, so the flag is taken by the next selection change that
			// passes through this class's override.
			updateSelection = true;
		}

		/// <summary>
		/// Raises SelectionChanged again for an item that is already selected, with SelectedItem as
		/// both the removed and the added item. This lets a click or Enter on the current choice
		/// still report a selection. It calls base.OnSelectionChanged directly, so this class's
		/// override and its commit do not run.
		/// </summary>
		private void RaiseSelectionChanged(object item)
		{
			if (!IsEnabled || IsReadOnly)
			{
				return;
			}

			if (item is ComboBoxItem comboBoxItem && comboBoxItem.IsSelected && !UndefinedValueService.GetValueDefined(this))
			{
				base.OnSelectionChanged(new SelectionChangedEventArgs(SelectionChangedEvent, new[] { SelectedItem }, new[] { SelectedItem }));
			}
		}

		/// <summary>
		/// Emptying the text drops the selection. The first change of an edit records CurrentItem
		/// so CancelChanges can restore it.
		/// </summary>
		private void OnTextChanged(object sender, TextChangedEventArgs e)
		{
			HasText = !string.IsNullOrEmpty(editTextBox.Text);

			if (!HasText)
			{
				SelectedIndex = -1;
			}

			if (oldCurrentItem == null)
			{
				oldCurrentItem = CurrentItem;
			}
		}

		protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
		{
			// The filter moves from the old source's view to the new one. GetDefaultView returns
			// one shared view per collection, so the predicate also hides items in other controls
			// that use that collection's default view.
			if (newValue is not null)
			{
				object newSelectedItem = SelectedItem;
				ICollectionView view = CollectionViewSource.GetDefaultView(newValue);
				view.Filter += FilterItem;
				// The previous selection is kept only if the new view contains it.
				if (view?.Contains(newSelectedItem) == true)
				{
					SelectedItem = newSelectedItem;
				}
			}

			if (oldValue is not null)
			{
				ICollectionView view = CollectionViewSource.GetDefaultView(oldValue);
				if (view is not null)
				{
					view.Filter -= FilterItem;
				}
			}

			base.OnItemsSourceChanged(oldValue, newValue);
		}

		protected override void OnSelectionChanged(SelectionChangedEventArgs e)
		{
			// Before the template is applied editTextBox is null, which gives false.
			HasText = !string.IsNullOrEmpty(editTextBox?.Text);

			base.OnSelectionChanged(e);

			if (updateSelection)
			{
				SubmitIfPossible();
				updateSelection = false;
			}
		}

		private void SubmitIfPossible()
		{
			// With no selection, the item recorded at the start of the edit goes back into
			// SelectedItem, or null if no edit was pending.
			if (SelectedItem is not null)
			{
				SubmitChanges();
			}
			else
			{
				CancelChanges();
			}
		}

		protected override void OnPreviewKeyDown(KeyEventArgs e)
		{
			switch (e.Key)
			{
				case Key.Tab:
					SubmitIfPossible();
					base.OnPreviewKeyDown(e);
					break;

				case Key.Enter:
					SubmitIfPossible();
					// Enter and Escape are consumed here without the base handler; Tab commits and
					// still reaches it.
					IsDropDownOpen = false;
					break;

				case Key.Escape:
					IsDropDownOpen = false;
					SelectedIndex = -1;
					// Escape restores the text as it stood after the last key-up.
					Text = currentFilter;
					break;

				default:
					if (e.Key == Key.Down)
					{
						IsDropDownOpen = true;
					}
					base.OnPreviewKeyDown(e);
					break;
			}

			// Runs before the key's character reaches the text, so OnKeyUp can compare against it
			// to see whether the key changed anything.
			oldFilter = Text;
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			switch (e.Key)
			{
				case Key.Tab:
				case Key.Enter:
					ClearFilter();
					break;

				// Arrow keys move through the list without refiltering.
				case Key.Up:
				case Key.Down:
					break;

				default:
					if (Text != oldFilter)
					{
						// For example, typing "c" after "ab" gives oldFilter "ab" and Text "abc".
						// The view is refreshed with "abc" and the typed text is written back in
						// case the refresh changed it.
						string newText = Text;
						RefreshFilter();
						Text = newText;

						// A selected item whose text no longer equals the typed text is
						// deselected, and the typed text is written back again.
						if (SelectedIndex != -1 && Text != Items[SelectedIndex].ToString())
						{
							SelectedIndex = -1;
							Text = newText;
						}

						IsDropDownOpen = true;
						editTextBox.SelectionStart = int.MaxValue;
					}

					// Items holds only what passes the filter. An exact, case-sensitive ToString
					// match selects that item, and with duplicates the last match wins.
					for (int i = 0; i < Items.Count; i++)
					{
						if (Text == Items[i].ToString())
						{
							SelectedIndex = i;
						}
					}

					base.OnKeyUp(e);
                    currentFilter = Text;
					break;
			}
		}

		protected override void OnPreviewLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
		{
			// Leaving the control commits or restores the selection and clears the filter before
			// base handling.
			SubmitIfPossible();
			ClearFilter();
			base.OnPreviewLostKeyboardFocus(e);
		}

		private void RefreshFilter()
		{
			if (ItemsSource is null)
			{
				return;
			}

			CollectionViewSource.GetDefaultView(ItemsSource).Refresh();
		}

		private void ClearFilter()
		{
			currentFilter = string.Empty;
			if (ClearValueAfterClearFilter)
			{
				Text = string.Empty;
			}
			RefreshFilter();
		}

		/// <summary>
		/// Null items are hidden and an empty Text shows every item. A null Text also shows every
		/// item through the empty-string fallback. Otherwise the test is a lower-cased substring
		/// check: Text "ab" keeps "Cable", because "cable" contains "ab".
		/// </summary>
		private bool FilterItem(object value)
		{
			if (value is null)
			{
				return false;
			}

			if (Text?.Length == 0)
			{
				return true;
			}

			return value.ToString().ToLower().Contains(Text?.ToLower() ?? string.Empty);
		}
	}
}
