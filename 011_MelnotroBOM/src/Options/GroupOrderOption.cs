using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.BOM.Options
{
    /// <summary>
    /// Defines the ordering rules for grouping parameters in a BOM.
    /// Each parameter in the collection specifies a column name and a Boolean
    /// indicating whether that column should be used for grouping (true)
    /// or not (false).
    /// </summary>
    public sealed class GroupOrderOption : ParameterListOption<bool>, IBomGroupOrderOption, ICopyable<IBomGroupOrderOption>
    {
        public GroupOrderOption() { SetDefaults(); }
        public GroupOrderOption(IEnumerable<Tuple<string, bool>> option):base(option) { }

        /// <summary>
        /// Gets the collection of column names that are defined as grouping columns.
        /// Only returns parameters with a Boolean value of true.
        /// </summary>
        public IEnumerable<string> ParameterNames => this.Where(p => p.Item2).Select(p => p.Item1);

        /// <summary>
        /// Every given name is marked as a grouping column. A null sequence is passed on to Set as
        /// null.
        /// </summary>
        public void Set(IEnumerable<string> parameterNames) =>
            Set(parameterNames?.Select(name => Tuple.Create(name, true)));
        public void Assign(IBomGroupOrderOption other) => Set(other);
        public void CopyFrom(IBomGroupOrderOption source) => Assign(source);
        public void CopyTo(IBomGroupOrderOption destination) => destination.AsCopyable().Assign(this);
        /// <summary>
        /// Any text other than "True" in any case reads as false, so a missing or malformed value
        /// means the column is not grouped.
        /// </summary>
        protected override IEnumerable<Tuple<string, bool>> SelectFromParameters(IParameterList parameters) =>
            parameters.Select(p => Tuple.Create(p.Key, p.Value.Equals("True", StringComparison.OrdinalIgnoreCase)));

        /// <summary>
        /// Writes "True" or "False", which the reader above parses back without loss.
        /// </summary>
        protected override IEnumerable<KeyValuePair<string, string>> SelectToParameters(IEnumerable<Tuple<string, bool>> option) =>
            option.Select(item => new KeyValuePair<string, string>(item.Item1, item.Item2 ? "True" : "False"));
    }

}
