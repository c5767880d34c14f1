/*
 * A typed BOM parameter whose value is stored either directly or as a factory that runs on the
 * first read and is then cached, so later reads and writes see a plain value. Every typed accessor
 * of IBomParameter converts between TParamType and the requested type through ConvertFrom.
 * String-typed values are interned as they are stored or produced. Name, source, type and the
 * comparers come from the definition base class, which also supplies the equality comparer that
 * Equals and GetHashCode use.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Melnotro.BOM.Schema
{
    /// <summary>
    /// Evaluating this display reads the value through GetParameterValue, which runs and clears a
    /// pending factory just as a normal read does.
    /// </summary>
    [DebuggerDisplay("{" + nameof(Name) + "} = {" + nameof(GetParameterValue) + "<string>(\"\")}")]
    internal class BomParameter<TParamType> : BomParameterDefinition<TParamType>, IBomParameter
    {
        private TParamType value;
        /// <summary>
        /// Non-null only while a lazily supplied value has not been read yet; a direct set or the
        /// first read clears it, and from then on the value field holds the result.
        /// </summary>
        private Func<TParamType> valueFactory;

        public BomParameter(string name, TParamType value, BomParameterSource source, IComparer<IBomParameter> comparer = null)
            : this(name, value, source, comparer, isSystem: false)
        {
        }

        public BomParameter(string name, Func<TParamType> valueFactory, BomParameterSource source, IComparer<IBomParameter> comparer = null)
            : this(name, valueFactory, source, comparer, isSystem: false)
        {
        }

        public BomParameter(string name, TParamType value, BomParameterSource source, IComparer<IBomParameter> comparer, bool isSystem)
            : base(name, source, isSystem, comparer)
        {
            SetValue(value);
        }

        public BomParameter(string name, Func<TParamType> valueFactory, BomParameterSource source, IComparer<IBomParameter> comparer, bool isSystem)
            : base(name, source, isSystem, comparer)
        {
            SetValue(valueFactory);
        }

        /// <summary>
        /// DocumentReferences is assigned only by this constructor, so parameters built through the
        /// other constructors have it null.
        /// </summary>
        public BomParameter(string name, TParamType value, IList<IDocumentReference> documentReferences, BomParameterSource source, IComparer<IBomParameter> comparer = null, bool isSystem = false)
            : this(name, value, source, comparer, isSystem)
        {
            DocumentReferences = documentReferences;
        }

        T IBomParameter.GetValue<T>(T defaultValue) => GetParameterValue(defaultValue);

        void IBomParameter.SetValue<T>(T value) => SetParameterValue(value);

        void IBomParameter.SetValue<T>(Func<T> valueFactory) => SetParameterValue(valueFactory);

        object IBomParameter.Value
        {
            get => GetParameterValue<object>();
            set => SetParameterValue(value);
        }

        string IBomParameter.StrValue
        {
            get => GetParameterValue("");
            set => SetParameterValue(value);
        }

        bool IBomParameter.BoolValue
        {
            get => GetParameterValue<bool>();
            set => SetParameterValue(value);
        }

        int IBomParameter.IntValue
        {
            get => GetParameterValue<int>();
            set => SetParameterValue(value);
        }

        double IBomParameter.FloatValue
        {
            get => GetParameterValue<double>();
            set => SetParameterValue(value);
        }

        /// <summary>
        /// Reads the value, running any pending factory, and tests it against default(TParamType).
        /// A string parameter holding "*" counts as default because GetParameterValue turns it into
        /// the default, and an int parameter holding 0 counts too.
        /// </summary>
        bool IBomParameter.IsDefaultValue => EqualityComparer<TParamType>.Default.Equals(GetParameterValue<TParamType>(), default);

        public IList<IDocumentReference> DocumentReferences { get; }

        bool IEquatable<IBomParameter>.Equals(IBomParameter other) => EqualityComparer.Equals(this, other);

        // NOTE Since BomParameterSource-s are the same within an invariant assembly, the comparison is performed by the same BomParameterValueComparer instance.
        // When comparing parameters from different assemblies, it's more robust to use the BomParameterStrValueComparer comparer.
        int IComparable<IBomParameter>.CompareTo(IBomParameter other) => (Comparer != other?.Comparer) ? BomParameterStrValueComparer.Default.Compare(this, other) : Comparer.Compare(this, other);
        public override bool Equals(object other) => EqualityComparer.Equals(this, other as IBomParameter);
        public override int GetHashCode() => EqualityComparer.GetHashCode(this);

        #region Private

        /// <summary>
        /// Null values and, for string parameters, the exact value "*" return the caller's
        /// defaultValue; anything else is converted from TParamType to T. Example: a string
        /// parameter holding "*" read through StrValue yields "".
        /// </summary>
        private T GetParameterValue<T>(T defaultValue = default)
        {
            var value = GetValue();

            if (value == null)
                return defaultValue;

            if (Type == BomParameterType.String && value.ToString() == "*")
                return defaultValue;

            return ConvertFrom<TParamType>.ToType<T>(value, defaultValue);
        }

        /// <summary>
        /// Converting on the way in keeps the stored value of type TParamType, whatever type the
        /// caller writes.
        /// </summary>
        private void SetParameterValue<T>(T value)
        {
            SetValue(ConvertFrom<T>.ToType<TParamType>(value));
        }

        private void SetParameterValue<T>(Func<T> valueFactory)
        {
            // The conversion is deferred into the wrapper, so both it and the caller's factory run
            // only on the first read.
            SetValue(() => ConvertFrom<T>.ToType<TParamType>(valueFactory()));
        }

        private void SetValue(TParamType value)
        {
            // Clearing the factory matters, because otherwise the next read would run it and
            // overwrite this value.
            this.value = InternValue(value);
            this.valueFactory = null;
        }

        private void SetValue(Func<TParamType> valueFactory)
        {
            // The old value is dropped so it cannot be returned before the new factory runs.
            value = default;
            this.valueFactory = () => InternValue(valueFactory());
        }

        private TParamType InternValue(TParamType value)
        {
            // NOTE internal string values to save memory, keeping the actual type of the value
            if (value == null)
                return value;

            if (Type != BomParameterType.String)
                return value;

            // Only string-typed parameters reach this line; the interned string is converted back
            // to TParamType so the field keeps its declared type.
            return ConvertFrom<string>.ToType<TParamType>(value.ToString().Intern());
        }

        private TParamType GetValue()
        {
            TParamType value;

            // The factory runs at most once per assignment: its result is cached in value and the
            // factory is cleared.
            if (valueFactory != null)
            {
                value = valueFactory();

                this.value = value;
                this.valueFactory = null;
            }
            else
            {
                value = this.value;
            }

            return value;
        }

        #endregion
    }
}
