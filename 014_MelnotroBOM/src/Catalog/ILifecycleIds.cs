using System.Collections.Generic;

namespace Melnotro.BOM.Catalog
{
    /// <summary>
    /// The lifecycle ids of one part choice, in the order their providers gave them.
    /// </summary>
    public interface ILifecycleIds : IReadOnlyCollection<ILifecycleId>
    {
    }
}
