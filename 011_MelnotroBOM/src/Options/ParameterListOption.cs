/*
 * Stores an ordered list of name and value tuples and replaces it only when incoming contents
 * differ. Subclasses supply the conversion both ways between typed tuples and string key/value
 * parameters, which drives parsing, string output, export and import. Equality compares contents,
 * and InDefaultState records whether the current contents came from SetDefaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.BOM.Options
{
    /// <summary>
    /// Represents a collection of parameter name–value pairs used as options in the BOM manager,
    /// providing change notification and exporting/importing capabilities.
    /// </summary>
    /// <typeparam name="T">The type of values contained in the parameter list.</typeparam>
    public abstract class ParameterListOption<T> : NotifyPropertyChanged, IParameterListOption<T>, ICopyable<IParameterListOption<T>>, IExportableImportable<IParameterList>
    {
        private readonly TupleList<string, T> option = new TupleList<string, T>();
        protected ParameterListOption() { }
        /// <summary>
        /// Copies the given tuples directly without raising a change, and marks the instance as not
        /// default even if the tuples happen to equal the defaults.
        /// </summary>
        protected ParameterListOption(IEnumerable<Tuple<string, T>> option)
        {
            this.option = new TupleList<string, T>();
            this.option.Assign(option);
            InDefaultState = false;
        }

        /// <summary>
        /// The flag is set after Set, because Set clears it whenever it changes the list; if the
        /// list already equals the defaults, Set does nothing and the flag still becomes true.
        /// </summary>
        public void SetDefaults()
        {
            Set(GetDefaults());
            InDefaultState = true;
        }
        public bool InDefaultState { get; private set; }
        public IEnumerable<Tuple<string, T>> Defaults => GetDefaults();
        public void Set(IEnumerable<Tuple<string, T>> option)
        {
            // When the contents match, nothing happens: no change notification is raised and
            // InDefaultState keeps its value.
            if (IsCollectionChanged(this.option, option))
            {
                this.option.Assign(option);
                InDefaultState = false;
                OnObjectChanged();
            }

        }
        /// <summary>
        /// Every Set overload funnels into the tuple overload, so all of them share its
        /// compare-then-replace and notify behaviour.
        /// </summary>
        public void Set(IParameterList option) => Set(SelectFromParameters(option));
        public void Set(string optionAsString) => Set(ParameterList.FromString(optionAsString, wrapValueInQuotes: true));
        public void Set(string optionAsString, char delimiter) =>
            Set(ParameterList.FromString(optionAsString, delimiter: delimiter, wrapValueInQuotes: true));
        public string AsString(bool useQuotes) =>
           ParameterList
           .FromEnumerable(SelectToParameters(option))
           .AsString(false, useQuotes);
        public string AsString(char delimiter, bool useQuotes) =>
            ParameterList
            .FromEnumerable(SelectToParameters(option))
            .AsString(delimiter, false, useQuotes);
        public IEnumerator<Tuple<string, T>> GetEnumerator() => option.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => option.GetEnumerator();

        protected abstract IEnumerable<Tuple<string, T>> SelectFromParameters(IParameterList parameters);
        protected abstract IEnumerable<KeyValuePair<string, string>> SelectToParameters(IEnumerable<Tuple<string, T>> option);

        #region ICopyable<IParameterListOption<T>>
        public void Assign(IParameterListOption<T> other) => Set(other);
        public void CopyFrom(IParameterListOption<T> source) => Assign(source);
        public void CopyTo(IParameterListOption<T> destination) => destination.AsCopyable().Assign(this);
        #endregion

        #region IExportable
        /// <summary>
        /// Writes through SelectToParameters, the same string form used by AsString, so an export
        /// read back by ImportFrom goes through the subclass's parsing.
        /// </summary>
        public void ExportTo(IParameterList destination)
        {
            destination.SetParameters(SelectToParameters(option));
        }
        public void ImportFrom(IParameterList source)
        {
            Set(SelectFromParameters(source));
        }
        #endregion

        #region IEquatable<IParameterListOption<T>>
        /// <summary>
        /// Two lists are equal exactly when IsCollectionChanged reports no difference between them.
        /// </summary>
        bool IEquatable<IParameterListOption<T>>.Equals(IParameterListOption<T> other) => !IsCollectionChanged(this, other);
        #endregion

        #region Object
        public override bool Equals(object other) => ((IEquatable<IParameterListOption<T>>) this).Equals(other as IParameterListOption<T>);
        /// <summary>
        /// The hash comes from the string form, so lists with equal contents, which give equal
        /// strings, also hash alike.
        /// </summary>
        public override int GetHashCode() => ToString().GetHashCode();

        public override string ToString() => AsString(true);
        #endregion

        /// <summary>
        /// Empty by default; subclasses that have defaults override this, and SetDefaults then
        /// clears the list on a class that does not.
        /// </summary>
        protected virtual IEnumerable<Tuple<string, T>> GetDefaults() => Enumerable.Empty<Tuple<string, T>>();
    }

}
