using System;

namespace Melnotro.BOM
{
    /// <summary>
    /// Indexable property with custom getter and setter.
    /// </summary>
    /// <typeparam name="TIndex">Index type.</typeparam>
    /// <typeparam name="TValue">Property type.</typeparam>
    /// <example>
    /// var collection = new HashSet{string}(){"один", "два", "три"};
    /// var indexableProperty = new IndexableProperty{int, string}(index => collection.ElementAt(index));
    /// Console.WriteLine(indexableProperty[0]); //"один"
    /// Console.WriteLine(indexableProperty[1]); //"два"
    /// Console.WriteLine(indexableProperty[2]); //"три"
    /// Console.WriteLine(indexableProperty[3]); //Error: 'index' was out of range. Must be non-negative and less than the size of the collection.
    /// </example>
    public class IndexableProperty<TIndex, TValue> : IIndexableProperty<TIndex, TValue>
    {
        /// <summary>
        /// Receives the index and the stored default value. Whether the default is returned is up
        /// to the getter.
        /// </summary>
        [NotNull]
        private readonly Func<TIndex, TValue, TValue> getter;

        [NotNull]
        private readonly Action<TIndex, TValue> setter;

        /// <summary>
        /// With the two-argument constructor this stays default(TValue) and the getter ignores it.
        /// </summary>
        private readonly TValue defaultValue;

        ///<summary>
        /// Initializes a new instance of the <see cref="IndexableProperty{TIndex, TValue}"/> class with the specified getter and setter for indexable property.
        ///</summary>
        ///
        ///<param name="getter">Getter</param>
        ///<param name="setter">Setter</param>
        public IndexableProperty([NotNull] Func<TIndex, TValue> getter, [NotNull] Action<TIndex, TValue> setter)
            : this((index, defaultValue) => getter(index), setter)
        {
        }

        ///<summary>
        /// Initializes a new instance of the <see cref="IndexableProperty{TIndex, TValue}"/> class with the specified getter and setter for indexable property.
        ///</summary>
        ///
        ///<param name="getter">Getter</param>
        ///<param name="setter">Setter</param>
        ///<param name="defaultValue">Default value for the property.</param>
        public IndexableProperty([NotNull] Func<TIndex, TValue, TValue> getter, [NotNull] Action<TIndex, TValue> setter,
            TValue defaultValue = default(TValue))
        {
            this.getter = getter;
            this.setter = setter;
            this.defaultValue = defaultValue;
        }

        /// <summary>
        /// No range or key checks. Exceptions from the delegates reach the caller, as with index 3
        /// in the example.
        /// </summary>
        public TValue this[TIndex index]
        {
            get { return getter(index, defaultValue); }
            set { setter(index, value); }
        }
    }
}
