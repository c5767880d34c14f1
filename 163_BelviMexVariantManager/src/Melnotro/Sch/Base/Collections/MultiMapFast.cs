/*
 * Multimap that stores a key with one value directly in mapSingle and a key with several values as
 * a list in map, so a single-value key needs no list. Add moves a key from mapSingle to map when
 * its second value arrives. AddRange always puts the key into map. Add and AddRange keep each key
 * in at most one of the two dictionaries. Lookups, Keys, Values, Count and enumeration combine
 * both dictionaries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.Base.Collections
{
	public class MultiMapFast<TKey, T> : IEnumerable<KeyValuePair<TKey, IEnumerable<T>>>
	{
		public MultiMapFast()
		{
			this.map = new Dictionary<TKey, List<T>>();
			this.mapSingle = new Dictionary<TKey, T>();
		}

		public MultiMapFast(IEqualityComparer<TKey> comparer)
		{
			this.map = new Dictionary<TKey, List<T>>(comparer);
			this.mapSingle = new Dictionary<TKey, T>(comparer);
		}

		/// <summary>
		/// Copies each list, so the two maps do not share lists, but the values themselves are
		/// shared.
		/// </summary>
		public MultiMapFast(MultiMapFast<TKey, T> multiMap)
		{
			this.map = new Dictionary<TKey, List<T>>(multiMap.map.Comparer);
			this.mapSingle = new Dictionary<TKey, T>(multiMap.map.Comparer);
			this.Copy(multiMap);
		}

		public void Add(TKey key, T value)
		{
			List<T> existingValues;
			if (map.TryGetValue(key, out existingValues))
			{
				existingValues.Add(value);
				return;
			}
			T existingValue;
			if (mapSingle.TryGetValue(key, out existingValue))
			{
				mapSingle.Remove(key);
				map[key] = new List<T> { existingValue, value };
				return;
			}
			mapSingle[key] = value;
		}

		/// <summary>
		/// Always stores the key in list form, even when values is empty. That leaves a key with an
		/// empty list, which Contains and Count still report.
		/// </summary>
		public void AddRange(TKey key, IEnumerable<T> values)
		{
			List<T> existingValues;
			if (!map.TryGetValue(key, out existingValues))
			{
				existingValues = new List<T>();
				map[key] = existingValues;
			}
			T existingValue;
			if (mapSingle.TryGetValue(key, out existingValue))
			{
				mapSingle.Remove(key);
				existingValues.Add(existingValue);
			}
			existingValues.AddRange(values);
		}

		/// <summary>
		/// Single-value keys come first, then list keys, so the order does not follow insertion.
		/// </summary>
		public IEnumerable<TKey> Keys
		{
			get
			{
				return mapSingle.Keys.Concat(map.Keys);
			}
		}

		public IEnumerable<T> Values
		{
			get
			{
				return mapSingle.Values.Concat(map.Values.SelectMany((List<T> i) => i));
			}
		}

		public IEnumerable<T> this[TKey key]
		{
			get
			{
				IEnumerable<T> values;
				if (!TryGetValue(key, out values))
				{
					throw new KeyNotFoundException($"Key={key} not found");
				}
				return values;
			}
		}

		/// <summary>
		/// Counts keys, not values. A key holding three values adds one.
		/// </summary>
		public int Count
		{
			get
			{
				return mapSingle.Count + map.Count;
			}
		}

		/// <summary>
		/// A list that shrinks to one value stays in map and is not moved back to mapSingle. Only
		/// an emptied list removes the key.
		/// </summary>
		public bool Remove(TKey key, T value)
		{
			T existingValue;
			// Compares with the default equality of T, so a null value stored in mapSingle matches null.
			if (mapSingle.TryGetValue(key, out existingValue) && EqualityComparer<T>.Default.Equals(existingValue, value))
			{
				mapSingle.Remove(key);
				return true;
			}
			List<T> values;
			if (map.TryGetValue(key, out values) && values.Remove(value))
			{
				if (values.Count == 0)
				{
					map.Remove(key);
				}
				return true;
			}
			return false;
		}

		public bool Contains(TKey key)
		{
			return mapSingle.ContainsKey(key) || map.ContainsKey(key);
		}

		/// <summary>
		/// True for any key stored in list form, which after removals or an empty AddRange may hold
		/// one value or none.
		/// </summary>
		public bool ContainsMultiple(TKey key)
		{
			return map.ContainsKey(key);
		}

		public bool ContainsValue(TKey key, T value)
		{
			T existingValue;
			List<T> values;
			return (mapSingle.TryGetValue(key, out existingValue) && EqualityComparer<T>.Default.Equals(existingValue, value)) || (map.TryGetValue(key, out values) && values.Contains(value));
		}

		/// <summary>
		/// A single value comes back as a one-element sequence. A list key returns the live list
		/// itself, so later Add calls show through it.
		/// </summary>
		public bool TryGetValue(TKey key, out IEnumerable<T> values)
		{
			T existingValue;
			if (mapSingle.TryGetValue(key, out existingValue))
			{
				values = Enumerable.Repeat(existingValue, 1);
				return true;
			}
			List<T> existingValues;
			if (map.TryGetValue(key, out existingValues))
			{
				values = existingValues;
				return true;
			}
			values = Enumerable.Empty<T>();
			return false;
		}

		private void Copy(MultiMapFast<TKey, T> multiMap)
		{
			foreach (var item in multiMap.map)
			{
				this.map[item.Key] = new List<T>(item.Value);
			}
			foreach (var item in multiMap.mapSingle)
			{
				this.mapSingle[item.Key] = item.Value;
			}
		}

		public void Clear()
		{
			this.map.Clear();
			this.mapSingle.Clear();
		}

		/// <summary>
		/// Each pair is built through the indexer, so a list key yields its live list.
		/// </summary>
		public IEnumerator<KeyValuePair<TKey, IEnumerable<T>>> GetEnumerator()
		{
			foreach (TKey key in this.Keys)
			{
				yield return new KeyValuePair<TKey, IEnumerable<T>>(key, this[key]);
			}
			yield break;
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		private readonly Dictionary<TKey, List<T>> map;

		private readonly Dictionary<TKey, T> mapSingle;
	}
}
