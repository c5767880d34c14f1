/*
 * Keeps each grouping parameter's name with a state of Check or Ignore, and CheckParameterNames
 * yields only the names marked Check, in list order. A new instance starts from the defaults:
 * Comment, Description and Value checked and Footprint ignored. Values are read from parameter
 * lists as enum names or numbers and written back as the enum's integer value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.BOM.Options
{
    /// <summary>
    /// Represents a list of parameters and their grouping status.
    /// </summary>
    public sealed class GroupParametersOption : ParameterListOption<BomGroupParameterState>, IBomGroupParametersOption
    {
        /// <summary>
        /// Builds a fresh instance on each access, so callers may change the result without
        /// affecting other callers or the shared defaults list.
        /// </summary>
        public static IBomGroupParametersOption Default => new GroupParametersOption();

        private static readonly TupleList<string, BomGroupParameterState>
            defaults = new TupleList<string, BomGroupParameterState>()
            {
                {"Comment", BomGroupParameterState.Check },
                {"Description", BomGroupParameterState.Check },
                {"Value", BomGroupParameterState.Check },
                {"Footprint", BomGroupParameterState.Ignore }
            };

        public GroupParametersOption() { SetDefaults(); }
        public GroupParametersOption(IEnumerable<Tuple<string, BomGroupParameterState>> option):base(option) { }

        public IEnumerable<string> CheckParameterNames =>
            from p in this where p.Item2 == BomGroupParameterState.Check select p.Item1;

        public void Assign(IBomGroupParametersOption other) => Set(other);

        public void CopyFrom(IBomGroupParametersOption source) => Assign(source);

        public void CopyTo(IBomGroupParametersOption destination) => destination.AsCopyable().Assign(this);

        protected override IEnumerable<Tuple<string, BomGroupParameterState>> GetDefaults() => defaults;

        /// <summary>
        /// ToEnum is passed Check as its default, so a stored value that cannot be read as a state
        /// is meant to fall back to Check.
        /// </summary>
        protected override IEnumerable<Tuple<string, BomGroupParameterState>> SelectFromParameters(IParameterList parameters) =>
            from p in parameters
            select Tuple.Create(p.Key, p.Value.ToEnum(BomGroupParameterState.Check));

        /// <summary>
        /// Each state is written as its numeric value rather than its name, so stored lists depend
        /// on the enum's member values staying the same.
        /// </summary>
        protected override IEnumerable<KeyValuePair<string, string>> SelectToParameters(IEnumerable<Tuple<string, BomGroupParameterState>> option) =>
            option.Select(item => new KeyValuePair<string, string>(item.Item1, ((int) item.Item2).ToString()));

    }

}
