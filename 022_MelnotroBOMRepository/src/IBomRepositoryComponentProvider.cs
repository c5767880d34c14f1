/*
 * Contract for a source that hands out BOM repository components on request.
 */
using System.Collections.Generic;

namespace Melnotro.BOM.Repository
{
    internal interface IBomRepositoryComponentProvider
    {
        IEnumerable<IBomRepositoryComponent> GetComponents();
    }
}
