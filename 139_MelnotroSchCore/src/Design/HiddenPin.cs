/*
 * A pin that is never wired to a connection: it stores a net name string, reports itself hidden,
 * answers HasConnection with false, and throws InvalidOperationException from ConnectConnection
 * and Disconnect.
 */
using System;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Design;

public class HiddenPin : Pin, IOutLink
{
    private readonly string hiddenNetName;


    public HiddenPin(Layer2Id id, string hiddenNetName) : base(id)
    {
        this.hiddenNetName = hiddenNetName;
    }


    public HiddenPin(HiddenPin hiddenPin) : base(hiddenPin)
    {
        hiddenNetName = hiddenPin.hiddenNetName;
    }


    public string GetHiddenNetName()
    {
        return hiddenNetName;
    }


    public BusSignals GetSignals() => Signals.Value;


    public override bool HasConnection()
    {
        return false;
    }

    public override void ConnectConnection(Layer2Id connectionId)
    {
        // Callers must check HasConnection, which is always false here, before wiring; calling
        // this or Disconnect on a hidden pin is an error, not a no-op.
        throw new InvalidOperationException("HiddenPin can't have connection.");
    }

    public override Layer2Id Disconnect()
    {
        throw new InvalidOperationException("HiddenPin can't have connection.");
    }

    public override bool IsHidden()
    {
        return true;
    }
}
