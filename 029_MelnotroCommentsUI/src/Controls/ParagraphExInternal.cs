/*
 * Keeps the paragraph's Inlines in step with a bindable ObservableCollection of Inline objects.
 * When InlineList is set, the handler on the old collection is detached, a new handler is attached
 * to the new collection, and Inlines is cleared and refilled from it. After that, Add, Remove and
 * Reset events on the bound collection are copied onto Inlines.
 */
namespace Melnotro.Comments.UI.Controls;

using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Documents;

public class ParagraphExInternal : Paragraph
{
	public static readonly DependencyProperty InlineListProperty = DependencyProperty.Register(
	"InlineList", typeof(ObservableCollection<Inline>), typeof(ParagraphExInternal), new UIPropertyMetadata(null, OnPropertyChanged));

	public ObservableCollection<Inline> InlineList
	{
		get
		{
			return (ObservableCollection<Inline>)GetValue(InlineListProperty);
		}
		set
		{
			SetValue(InlineListProperty, value);
		}
	}

	/// <summary>
	/// Kept so the same delegate can be unsubscribed from the old collection when InlineList is
	/// replaced. Otherwise the old collection would keep editing this paragraph.
	/// </summary>
	private NotifyCollectionChangedEventHandler inlineListHandler;

	private static void OnPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
	{
		// Detaching only happens when a handler was stored, so a first assignment or a
		// non-collection old value is skipped.
		if (sender is ParagraphExInternal owner && e.OldValue is ObservableCollection<Inline> oldValue && owner.inlineListHandler != null)
		{
			oldValue.CollectionChanged -= owner.inlineListHandler;
			owner.inlineListHandler = null;
		}
		if (sender is ParagraphExInternal paragraph && e.NewValue is ObservableCollection<Inline> newValue)
		{
			// The lambda captures this paragraph, so events from the collection always edit the
			// paragraph that subscribed.
			paragraph.inlineListHandler = (object s, NotifyCollectionChangedEventArgs ea) =>
			{
				switch (ea.Action)
				{
					case NotifyCollectionChangedAction.Add:
						if (ea.NewItems != null)
						{
							foreach (var inline in ea.NewItems.OfType<Inline>())
							{
								paragraph.Inlines.Add(inline);
							}
						}
						break;
					case NotifyCollectionChangedAction.Remove:
						if (ea.OldItems != null)
						{
							foreach (var inline in ea.OldItems.OfType<Inline>())
							{
								paragraph.Inlines.Remove(inline);
							}
						}
						break;
					case NotifyCollectionChangedAction.Reset:
						// Reset only empties Inlines and adds nothing back, even if the collection
						// is not empty afterwards.
						paragraph.Inlines.Clear();
						break;
				}
			};
			newValue.CollectionChanged += paragraph.inlineListHandler;

			// Clearing first drops inlines from any earlier collection before the new collection's
			// current items are copied in.
			paragraph.Inlines.Clear();
			paragraph.Inlines.AddRange(newValue);
		}
	}
}
