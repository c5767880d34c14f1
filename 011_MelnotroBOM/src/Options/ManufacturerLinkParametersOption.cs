/*
 * Keeps a list of string name and value pairs for manufacturer links. Overriding no GetDefaults of
 * its own, its parameterless constructor takes whatever defaults StringParameterListOption
 * supplies.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.BOM.Options
{
    public sealed class ManufacturerLinkParametersOption : StringParameterListOption, IManufacturerLinkParametersOption
    {
        public ManufacturerLinkParametersOption() { SetDefaults(); }
        public ManufacturerLinkParametersOption(IEnumerable<Tuple<string, string>> option)
            : base(option) { }
        public void Assign(IManufacturerLinkParametersOption other) => Set(other);
        public void CopyFrom(IManufacturerLinkParametersOption source) => Assign(source);
        public void CopyTo(IManufacturerLinkParametersOption destination) => destination.AsCopyable().Assign(this);
    }
}
