/*
 * Keeps parameters keyed by name, ignoring case, and offers two ways to write: the Add methods
 * leave an existing entry alone and report false, while the Set methods replace it. Set with a
 * value or a factory updates the existing parameter object in place when the source matches and no
 * comparer is given; otherwise it stores a new BomParameter<T>. The typed Value, StrValue,
 * BoolValue, IntValue and FloatValue views read through GetValue with their own defaults and write
 * through SetValue with the System source. Every path that checks names throws
 * ArgumentNullException for a blank one.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Melnotro.BOM.Schema
{
    internal sealed class BomParameterDictionary : IBomParameterDictionary
    {
        /// <summary>
        /// Keys are taken from each parameter's Name when it is stored, so "Qty" and "QTY" address
        /// the same entry.
        /// </summary>
        private readonly Dictionary<string, IBomParameter> parameters = new Dictionary<string, IBomParameter>(StringComparer.OrdinalIgnoreCase);

        private readonly IIndexableProperty<string, object> objectValue;
        private readonly IIndexableProperty<string, string> strValue;
        private readonly IIndexableProperty<string, bool> boolValue;
        private readonly IIndexableProperty<string, int> intValue;
        private readonly IIndexableProperty<string, double> floatValue;

        public BomParameterDictionary()
        {
            // Each view gets the shared getter and setter plus the default it returns for a
            // missing name: null, "", false, 0 and 0.
            objectValue = new IndexableProperty<string, object>(GetIndexValue, SetIndexValue, null);
            strValue = new IndexableProperty<string, string>(GetIndexValue, SetIndexValue, "");
            boolValue = new IndexableProperty<string, bool>(GetIndexValue, SetIndexValue, false);
            intValue = new IndexableProperty<string, int>(GetIndexValue, SetIndexValue, 0);
            floatValue = new IndexableProperty<string, double>(GetIndexValue, SetIndexValue, 0);
        }

        #region System.Collections.IEnumerable

        IEnumerator<IBomParameter> IEnumerable<IBomParameter>.GetEnumerator() => parameters.Values.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => parameters.Values.GetEnumerator();

        #endregion

        #region System.Collections.Generic.ICollection<IBomParameter>

        bool ICollection<IBomParameter>.IsReadOnly => false;

        /// <summary>
        /// The bool result is discarded, so adding a duplicate through ICollection is silently
        /// ignored.
        /// </summary>
        void ICollection<IBomParameter>.Add(IBomParameter parameter) => Add(parameter);

        void ICollection<IBomParameter>.CopyTo(IBomParameter[] array, int arrayIndex) => parameters.Values.CopyTo(array, arrayIndex);

        #endregion

        #region IBomParameterDictionary

        /// <summary>
        /// The getter throws for a missing name; the setter ignores the index and stores the
        /// parameter under its own Name.
        /// </summary>
        public IBomParameter this[string name]
        {
            get => GetParameter(name);
            set => SetParameter(value);
        }

        public ICollection<string> Names => parameters.Keys;

        public int Count => parameters.Count;

        public bool Contains(string name) => parameters.ContainsKey(name);

        /// <summary>
        /// Scans all stored values and relies on the parameters' own equality, not on the name key.
        /// </summary>
        public bool Contains(IBomParameter parameter) => parameters.ContainsValue(parameter);

        public bool TryGet(string name, out IBomParameter parameter) => parameters.TryGetValue(name, out parameter);

        /// <summary>
        /// Returns true whenever the name exists, even if the converted value ends up as the
        /// default.
        /// </summary>
        public bool TryGet<T>(string name, out T value)
        {
            if (parameters.TryGetValue(name, out var p))
            {
                value = p.GetValue<T>();
                return true;
            }

            value = default;
            return false;
        }

        public IBomParameter Get(string name) => GetParameter(name);

        /// <summary>
        /// Returns defaultValue for a missing name, and also whenever the parameter itself returns
        /// it, as BomParameter does for null values.
        /// </summary>
        public T Get<T>(string name, T defaultValue) => GetValue(name, defaultValue);

        public void Set(IBomParameter parameter) => SetParameter(parameter);

        public void Set<T>(string name, T value, BomParameterSource source, IComparer<IBomParameter> comparer)
            => SetValue(name, value, source, comparer);

        public void Set<T>(string name, Func<T> valueFactory, BomParameterSource source, IComparer<IBomParameter> comparer)
            => SetValue(name, valueFactory, source, comparer);

        public void SetSystem<T>(string name, T value) => SetSystemValue(name, value);

        public bool Add(IBomParameter parameter) => AddParameter(parameter);

        public bool Add<T>(string name, T value, BomParameterSource source, IComparer<IBomParameter> comparer)
            => AddValue(name, value, source, comparer);

        public bool Add<T>(string name, Func<T> valueFactory, BomParameterSource source, IComparer<IBomParameter> comparer)
            => AddValue(name, valueFactory, source, comparer);

        public bool AddSystem<T>(string name, T value) => AddSystemValue(name, value);

        public bool AddSystem<T>(string name, Func<T> valueFactory) => AddSystemValue(name, valueFactory);

        public void Clear() => parameters.Clear();

        public bool Remove(string name) => parameters.Remove(name);

        /// <summary>
        /// Removes whatever is stored under the parameter's name, even if it is a different object.
        /// </summary>
        public bool Remove(IBomParameter parameter) => parameters.Remove(parameter.Name);

        public IIndexableProperty<string, object> Value => objectValue;

        public IIndexableProperty<string, string> StrValue => strValue;

        public IIndexableProperty<string, bool> BoolValue => boolValue;

        public IIndexableProperty<string, int> IntValue => intValue;

        public IIndexableProperty<string, double> FloatValue => floatValue;

        #endregion

        #region Private

        /// <summary>
        /// A duplicate name returns false and keeps the existing parameter; a whitespace-only name
        /// is reported as ArgumentNullException, just like a null one.
        /// </summary>
        private bool AddParameter(IBomParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException(nameof(parameter));
            }

            var name = parameter.Name;

            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentNullException(nameof(name));
            }

            if (parameters.ContainsKey(name))
            {
                return false;
            }

            parameters.Add(name, parameter);

            return true;
        }

        /// <summary>
        /// The stored parameter's type is taken from T, not from any earlier parameter of that
        /// name.
        /// </summary>
        private bool AddValue<T>(string name, T value, BomParameterSource source, IComparer<IBomParameter> comparer)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentNullException(nameof(name));
            }

            if (parameters.ContainsKey(name))
            {
                return false;
            }

            parameters.Add(name, new BomParameter<T>(name, value, source, comparer));

            return true;
        }

        private bool AddValue<T>(string name, Func<T> valueFactory, BomParameterSource source, IComparer<IBomParameter> comparer)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentNullException(nameof(name));
            }

            if (parameters.ContainsKey(name))
            {
                return false;
            }

            parameters.Add(name, new BomParameter<T>(name, valueFactory, source, comparer));

            return true;
        }

        /// <summary>
        /// Stores a BomSystemParameter&lt;T&gt; instead of a BomParameter&lt;T&gt;; duplicates
        /// still return false.
        /// </summary>
        private bool AddSystemValue<T>(string name, T value)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentNullException(nameof(name));
            }

            if (parameters.ContainsKey(name))
            {
                return false;
            }

            parameters.Add(name, new BomSystemParameter<T>(name, value));

            return true;
        }

        private bool AddSystemValue<T>(string name, Func<T> valueFactory)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentNullException(nameof(name));
            }

            if (parameters.ContainsKey(name))
            {
                return false;
            }

            parameters.Add(name, new BomSystemParameter<T>(name, valueFactory));

            return true;
        }

        /// <summary>
        /// A missing name surfaces as the dictionary's KeyNotFoundException.
        /// </summary>
        private IBomParameter GetParameter(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentNullException(nameof(name));
            }

            return parameters[name];
        }

        /// <summary>
        /// Unlike GetParameter, this does not check for blank names; the dictionary lookup itself
        /// rejects a null name.
        /// </summary>
        private T GetValue<T>(string name, T defaultValue = default)
        {
            if (!parameters.TryGetValue(name, out var p))
            {
                return defaultValue;
            }

            return p.GetValue<T>(defaultValue);
        }

        private void SetParameter(IBomParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException(nameof(parameter));
            }

            var name = parameter.Name;

            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentNullException(nameof(name));
            }

            // Overwrites any entry of the same name, regardless of its source or type.
            parameters[name] = parameter;
        }

        private void SetValue<T>(string name, T value, BomParameterSource source, IComparer<IBomParameter> comparer)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentNullException(nameof(name));
            }

            // Example: an existing "Qty" from Design that is set again with Design and no comparer
            // is updated in place, so code holding that object sees the new value. If it is set
            // with Custom, or with any comparer, it is replaced by a new BomParameter<T> and the
            // old object leaves the dictionary.
            if (parameters.TryGetValue(name, out var p))
            {
                if (p.Source == source && comparer == null)
                {
                    // note: replace value only, preserve original parameter
                    p.SetValue(value);
                }
                else
                {
                    // Clearing p makes the block below build a replacement.
                    p = null;
                }
            }

            if (p == null)
            {
                // note: set new parameter only if not set already
                p = new BomParameter<T>(name, value, source, comparer);

                SetParameter(p);
            }
        }

        private void SetValue<T>(string name, Func<T> valueFactory, BomParameterSource source, IComparer<IBomParameter> comparer)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentNullException(nameof(name));
            }

            // Same decision as the value overload, but the new or updated parameter receives a
            // factory that runs on its first read.
            if (parameters.TryGetValue(name, out var p))
            {
                if (p.Source == source && comparer == null)
                {
                    // note: replace value only, preserve original parameter
                    p.SetValue(valueFactory);
                }
                else
                {
                    p = null;
                }
            }

            if (p == null)
            {
                // note: set new parameter only if not set already
                p = new BomParameter<T>(name, valueFactory, source, comparer);

                SetParameter(p);
            }
        }

        private void SetSystemValue<T>(string name, T value)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentNullException(nameof(name));
            }

            // Unlike SetValue, this always replaces the entry with a new system parameter.
            SetParameter(new BomSystemParameter<T>(name, value));
        }

        private T GetIndexValue<T>(string name, T defaultValue) => GetValue(name, defaultValue);

        /// <summary>
        /// Index writes use the System source with no comparer, so only an existing System-sourced
        /// parameter is updated in place; any other is replaced.
        /// </summary>
        private void SetIndexValue<T>(string name, T value) => SetValue(name, value, BomParameterSource.System, null);

        #endregion
    }
}
