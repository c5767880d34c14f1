/*
 * A boolean parameter list option whose parameter names can be read and replaced as a whole.
 */
using System.Collections.Generic;

namespace Melnotro.BOM.Options
{
    public interface IBomGroupOrderOption : IParameterListOption<bool>
    {
        IEnumerable<string> ParameterNames { get; }
        void Set(IEnumerable<string> parameterNames);
    }
}
