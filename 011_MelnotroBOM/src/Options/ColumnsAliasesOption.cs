/*
 * Keeps pairs of parameter name and column alias, where the first item is the parameter name and
 * the second is the header shown for it. The parameterless constructor starts from a single
 * default pair mapping Comment to Name; the list constructor takes the given pairs with no
 * defaults.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.BOM.Options
{
    /// <summary>
    /// Represents a list of parameter names and their aliases.
    /// </summary>
    public sealed class ColumnsAliasesOption : StringParameterListOption, IColumnsAliasesOption
    {
        private static readonly TupleList<string, string> defaults = new TupleList<string, string>()
        {
            {"Comment", "Name" }
        };
        public ColumnsAliasesOption() { SetDefaults(); }

        /// <summary>
        /// Goes straight to the base list constructor, so SetDefaults is not called and the
        /// instance is not in its default state.
        /// </summary>
        public ColumnsAliasesOption(IEnumerable<Tuple<string, string>> option) : base(option) { }

        public void Assign(IColumnsAliasesOption other) => Set(other);
        public void CopyFrom(IColumnsAliasesOption source) => Assign(source);
        public void CopyTo(IColumnsAliasesOption destination) => destination.AsCopyable().Assign(this);
        protected override IEnumerable<Tuple<string, string>> GetDefaults() => defaults;
    }
}
