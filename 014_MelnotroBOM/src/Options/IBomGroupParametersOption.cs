/*
 * Grouping states per parameter, with the names of those marked to be checked.
 */
using System.Collections.Generic;

namespace Melnotro.BOM.Options
{
    public interface IBomGroupParametersOption : IParameterListOption<BomGroupParameterState>
    {
        IEnumerable<string> CheckParameterNames { get; }
    }
}
