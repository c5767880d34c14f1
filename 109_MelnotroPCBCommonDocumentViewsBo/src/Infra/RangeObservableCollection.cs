/*
 * Observable collection that can replace or reorder its contents while dropping per-item change
 * events, then reports the result with one Reset. A private flag, checked by the
 * OnCollectionChanged override, is raised around the bulk work and cleared in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra
{
	public class RangeObservableCollection<T> : ObservableCollection<T>
	{
		/// <summary>
		/// While true, collection-changed events are dropped, but property-changed events for Count
		/// and Item[] still fire on each Add.
		/// </summary>
		private bool suppressNotification;

		public RangeObservableCollection()
		{
		}

		public RangeObservableCollection(IEnumerable<T> collection) : base(collection)
		{
		}

		protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
		{
			if (!this.suppressNotification)
				base.OnCollectionChanged(e);
		}

		public void ClearAndAddRange(IEnumerable<T> list)
		{
			suppressNotification = true;

			try
			{
				Clear();

				// A null list leaves the collection empty and still raises Reset.
				if (list != null)
					foreach (T item in list)
						Add(item);
			}
			finally
			{
				suppressNotification = false;
			}

			// Raised after the flag is cleared so that it passes the override; it is not raised if
			// clearing or adding throws.
			OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
		}

		public void ClearAndAddRange<TKey>(IEnumerable<T> list, Func<T, TKey> keySelector, ListSortDirection direction)
		{
			suppressNotification = true;

			try
			{
				Clear();

				if (list != null)
					foreach (T item in list)
						Add(item);
				
				// Sorting inside the suppressed block also drops the Move events it causes.
				Sort(keySelector, direction);
			}
			finally
			{
				suppressNotification = false;
			}

			OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
		}

		public void ClearAndAddRange<TKey>(IEnumerable<T> list, Func<T, TKey> keySelector, IComparer<TKey> comparer)
		{
			suppressNotification = true;

			try
			{
				Clear();

				if (list != null)
					foreach (T item in list)
						Add(item);

				// A null comparer keeps the source order.
				if (comparer != null)
					Sort(keySelector, comparer);
			}
			finally
			{
				suppressNotification = false;
			}

			OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
		}

		public void Sort<TKey>(Func<T, TKey> keySelector, ListSortDirection direction)
		{
			// When Sort is called on its own, each Move raises its own event; a direction other
			// than the two defined ones does nothing.
			switch (direction)
			{
				case ListSortDirection.Ascending:
					ApplySort(Items.OrderBy(keySelector));
					break;
				case ListSortDirection.Descending:
					ApplySort(Items.OrderByDescending(keySelector));
					break;
			}
			
		}

		public void Sort<TKey>(Func<T, TKey> keySelector, IComparer<TKey> comparer)
		{
			ApplySort(Items.OrderBy(keySelector, comparer));
		}

		/// <summary>
		/// For each item in sorted order, moves it from where it is now to its final index: [c,a,b]
		/// becomes [a,c,b] after a, then [a,b,c] after b, and c is already at index 2.
		/// </summary>
		private void ApplySort(IEnumerable<T> sortedItems)
		{
			var sortedItemsList = sortedItems.ToList();
			foreach (var item in sortedItemsList)
			{
				Move(IndexOf(item), sortedItemsList.IndexOf(item));
			}
		}
	}
}
