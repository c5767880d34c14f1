/*
 * A text label that ties wire connections together by name. It keeps a duplicate-free list of
 * connection ids and parses its text into bus signals only when they are first requested. Copies
 * share the text and the same lazy signal object, but each gets its own id list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Sch.Core.Design;



[DebuggerDisplay("{Location,nq}, {Text}")]
public sealed class NetLabel : Label, IConnectionItem, ITraceObject, IOutLink
{
    public new ISchDataNetLabel SchData => base.SchData as ISchDataNetLabel;
    
    private readonly List<Layer2Id> connectionsIds = new List<Layer2Id>();

    public string Text { get; }
    public Lazy<BusSignals> Signals { get; }


    public NetLabel(Layer2Id id, Point location, string text) : base(id)
    {
        Location = location;
        Text     = text;
        
        // BusSignals.Create runs on the first access to Signals.Value; after that the label and
        // every copy made from it reuse that single result.
        Signals = new Lazy<BusSignals>(() => BusSignals.Create(text));
    }


    public NetLabel(NetLabel netLabel) : base(netLabel)
    {
        Text = netLabel.Text;
        connectionsIds.AddRange(netLabel.connectionsIds);
        
        Signals = netLabel.Signals;
    }


    public IReadOnlyList<Layer2Id> GetConnectionsIds()
    {
        return connectionsIds;
    }


    public void ConnectConnection(Layer2Id connectionId)
    {
        // Connecting an id that is already present does nothing, so the list never holds
        // duplicates.
        if (!connectionsIds.Contains(connectionId))
        {
            connectionsIds.Add(connectionId);
        }
    }


    public bool DisconnectConnection(Layer2Id connectionId)
    {
        return connectionsIds.Remove(connectionId);
    }


    public List<Layer2Id> DisconnectConnections()
    {
        // Returns a snapshot of the ids and empties the label, so the caller can detach each
        // returned connection.
        List<Layer2Id> result = new List<Layer2Id>(connectionsIds);
        connectionsIds.Clear();
        return result;
    }


    public string GetName()
    {
        return Text;
    }


    public BusSignals GetSignals() => Signals.Value;

    public override void Accept(IObjectVisitor visitor)
    {
        (visitor as ISchObjectVisitor)?.Visit(this);
    }

    Layer2Id ITraceObject.Id => Id;
}
