using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Core.Harness.Debug
{
    /// <summary>
    /// Turns harness objects into debug tree nodes and lists their key properties as name/value pairs.
    /// </summary>
    public interface IHarnessObjectInfoProvider
    {
        IEnumerable<IHarnessObjectInfo> GetObjectInfo(IHarnessObject harnessObject);

        IEnumerable<(string Name, string Value)> GetObjectDetails(IHarnessObject harnessObject);
    }
}
