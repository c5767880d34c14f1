using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Core.Harness.Debug
{
    /// <summary>
    /// A node of the harness debug tree: its caption, the harness object it stands for (none for a
    /// plain caption) and its sub-nodes.
    /// </summary>
    public interface IHarnessObjectInfo
    {
        string Caption { get; }

        IHarnessObject Obj { get; }

        IEnumerable<IHarnessObjectInfo> SubNodes { get; }
    }
}
