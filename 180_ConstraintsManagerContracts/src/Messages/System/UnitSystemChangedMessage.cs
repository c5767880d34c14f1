using Infrastructure.Messaging.Interfaces;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.Messages.System;

/// <summary>
/// Asks for another unit system; null asks for the automatic choice.
/// </summary>
public class UnitSystemChangedMessage : IMessage
{
    public UnitSystemChangedMessage(object sender, UnitSystem? unitSystem)
    {
        Sender = sender;
        UnitSystem = unitSystem;
    }

    public object Sender { get; }

    public UnitSystem? UnitSystem { get; }
}
