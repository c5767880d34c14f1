using System;

namespace Melnotro.LayerStackManager.Services;

/// <summary>
/// What an integration (the PCB synchronization of part 101) sets on a document while it runs editor
/// calls on it: a handler for the integration's events and the context of its current transaction.
/// </summary>
public class DocumentAutomationScope
{
    public Action<object> OnStackupIntegrationEvent { get; set; }

    public object TransactionContext { get; set; }
}
