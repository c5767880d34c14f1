/*
 * A provider's lifecycle states, enumerable and looked up by id.
 */
using System.Collections.Generic;

namespace Melnotro.BOM.Catalog
{
    public interface IPartLifecycles : IEnumerable<IPartLifecycle>
    {
        IPartLifecycle GetLifecycle(string id);
    }
}
