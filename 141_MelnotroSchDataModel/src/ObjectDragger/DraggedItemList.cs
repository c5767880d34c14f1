/*
 * Base for lists of dragged items: it keeps them in insertion order, forwards Update to each item,
 * and leaves to subclasses the check of whether a wire vertex index is already in use.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.DataModel.Interfaces;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.ObjectDragger {
	public abstract class DraggedItemList<T> where T : IDraggedItem {
		protected readonly List<T> Locations = new List<T>();

		public void AddLocation(T toAdd) => Locations.Add(toAdd);

		public void Clear() => Locations.Clear();

		public void Update() => Locations.ForEach(item => item.Update());

		/// <summary>
		/// An empty list returns false.
		/// </summary>
		public bool IsAllReset() => Count > 0 && Locations.All(location => location.WasReset);
		public abstract bool IsLocationAlreadyUsed(IWire wire, int index);

		public int Count => Locations.Count;

		public T this[int index] => Locations[index];

		public IEnumerable<T> Elements => Locations;
	}
}
