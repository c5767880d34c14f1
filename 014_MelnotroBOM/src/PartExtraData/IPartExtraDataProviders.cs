/*
 * The extra-data providers, enumerable and found by id.
 */
using System.Collections.Generic;

namespace Melnotro.BOM.PartExtraData
{
    public interface IPartExtraDataProviders : IEnumerable<IPartExtraDataProvider>
    {
        IPartExtraDataProvider Find(string providerId);
    }
}
