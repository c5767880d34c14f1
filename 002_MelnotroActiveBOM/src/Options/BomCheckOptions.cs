/*
 * Stores BOM check settings as a list that maps each check name to an optional issue level, and
 * converts that list to and from string parameter lists. Defaults are applied on construction.
 * Assign, CopyFrom and CopyTo all reduce to Set on the other instance.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.BOM;
using Melnotro.BOM.Common;
using Melnotro.BOM.Options;
using Melnotro.BOM.Validation;

namespace Melnotro.ActiveBOM.Options
{
    public sealed class BomCheckOptions : ParameterListOption<IssueLevel?>, IBomCheckOptions
    {
        public BomCheckOptions()
        {
            SetDefaults();
        }

        public void Assign(IBomCheckOptions other)
        {
            Set(other);
        }

        public void CopyFrom(IBomCheckOptions source)
        {
            Assign(source);
        }

        public void CopyTo(IBomCheckOptions destination)
        {
            destination.AsCopyable().Assign(this);
        }

        protected override IEnumerable<System.Tuple<string, IssueLevel?>> SelectFromParameters(BOM.IParameterList parameters)
        {
            // Each parameter value is parsed into a nullable IssueLevel, keyed by the parameter
            // name.
            return parameters.Select(p => System.Tuple.Create(p.Key, p.Value.ToNullableEnum<IssueLevel>()));
        }

        protected override IEnumerable<KeyValuePair<string, string>> SelectToParameters(IEnumerable<System.Tuple<string, IssueLevel?>> option)
        {
            // A null level is written out as a null string value. Otherwise the level is written
            // as its enum string.
            return option.Select(item => new KeyValuePair<string, string>(item.Item1, item.Item2?.ToEnumString()));
        }
    }
}
