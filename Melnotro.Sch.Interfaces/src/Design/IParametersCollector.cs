using System;
using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Design
{
    /// <summary>
    /// The parameters collected for one owner, looked up by name.
    /// </summary>
    public interface IParametersCollector
    {
        IEnumerable<IParameterInfo> GetParameters(Func<IParameterInfo, bool> predicate);

        bool TryGetParameter(string key, out IParameterInfo value);
    }
}
