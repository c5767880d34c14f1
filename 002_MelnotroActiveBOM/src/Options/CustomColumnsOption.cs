using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.BOM;
using Melnotro.BOM.Options;

namespace Melnotro.ActiveBOM.Options
{
    /// <summary>
    /// The columns the user added (name and width, written back as decimal text); none by default.
    /// </summary>
    public sealed class CustomColumnsOption : ParameterListOption<int>, ICustomColumnsOption
    {
        public void Assign(ICustomColumnsOption other) => Set(other);

        public void CopyFrom(ICustomColumnsOption source) => Assign(source);

        public void CopyTo(ICustomColumnsOption destination) => destination.AsCopyable().Assign(this);

        /// <summary>
        /// A width that does not parse as an integer is kept as -1, so the column stays in the list.
        /// </summary>
        protected override IEnumerable<Tuple<string, int>> SelectFromParameters(IParameterList parameters) =>
            parameters.Select(p => Tuple.Create(p.Key, int.TryParse(p.Value, out int width) ? width : -1));

        protected override IEnumerable<KeyValuePair<string, string>> SelectToParameters(IEnumerable<Tuple<string, int>> option) =>
            option.Select(item => new KeyValuePair<string, string>(item.Item1, item.Item2.ToString()));
    }
}
