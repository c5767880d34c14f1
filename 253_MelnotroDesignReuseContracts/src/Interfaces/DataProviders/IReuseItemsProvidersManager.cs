/*
 * Exposes a list of item providers and an event, with its own argument type, that is raised when
 * that list is updated.
 */
using System;
using System.Collections.Generic;
using Melnotro.DesignReuse.Contracts.Events;

namespace Melnotro.DesignReuse.Contracts.Interfaces.DataProviders
{
    public interface IReuseItemsProvidersManager
    {
        event EventHandler<AvailableDataProvidersChangedEventArgs> AvailableDataProvidersListUpdated;

        List<IReuseItemsProvider> AvailableDataProviders { get; }
    }
}
