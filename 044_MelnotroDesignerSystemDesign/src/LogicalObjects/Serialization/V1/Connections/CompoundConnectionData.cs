/*
 * Serializes the shared state of compound connections (external source, components, entries,
 * entry-to-pin map and three kinds of entry links) and rebuilds it in two passes. The first pass,
 * run through the subclass ToObject overload, creates the connection, its components and entries,
 * registers every entry by id in a shared dictionary and records each connection with its data
 * object. Only after that does the sealed ToObject replay ApplyEntriesToObject for each recorded
 * connection, because entry links may name entries that did not exist yet during the first pass.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1.Connections
{
  [LogicalItemTypeSerialization("CompoundConnection")]
  internal abstract class CompoundConnectionData : LogicalConnectionData
  {
    #region Properties

    public ExternalDataSourceData Source { get; set; }

    public ComponentData[] Components { get; set; }

    public ConnectionEntryData[] Entries { get; set; }

    public EntryPinMapData EntryPinMap { get; set; }

    public EntriesConnectionData[] EntriesConnections { get; set; }

    public EntriesConnectionData[] InterConnectedEntriesConnections { get; set; }

    public ConnectionEntriesConnectionData[] ConnectionEntriesConnections { get; set; }

    #endregion Properties



    #region Conversion Methods

    /// <summary>
    /// Entry point for rebuilding; subclasses implement the three-argument overload and cannot
    /// replace this ordering of the two passes.
    /// </summary>
    internal sealed override LogicalConnection ToObject(LogicalDocument document)
    {
      var entries = new Dictionary<int, ConnectionEntry>();
      var connectionDatas = new Dictionary<CompoundConnection, CompoundConnectionData>();
      var connection = ToObject(document, entries, connectionDatas);
      // Links are wired here rather than in SetDataToObject so that every entry registered by the
      // first pass can be resolved by id.
      foreach (var (connectionObj, connectionData) in connectionDatas)
      {
        connectionData.ApplyEntriesToObject(document, connectionObj, entries);
      }
      return connection;
    }

    internal abstract LogicalConnection ToObject(LogicalDocument document, Dictionary<int, ConnectionEntry> entries,
      Dictionary<CompoundConnection, CompoundConnectionData> connectionDatas);

    protected void GetDataFromObject(CompoundConnection obj)
    {
      base.GetDataFromObject(obj);

      Source = ExternalDataSourceData.FromObject(obj.Source);
      Components = obj.Components.Select(c => ComponentData.FromObject(c)).ToArray();
      Entries = obj.Entries.Select(e => ConnectionEntryData.FromObject(e)).ToArray();
      EntryPinMap = EntryPinMapData.FromObject(obj.EntryPinMap);
      // Links are split by their first entry: when Entry1 is a ConnectionEntry with
      // IsInterConnection true they go to InterConnectedEntriesConnections; otherwise, including
      // when Entry1 is not a ConnectionEntry and the cast yields null, they stay in
      // EntriesConnections.
      EntriesConnections = obj.EntriesConnections.Where(ec => ((ec.Entry1 as ConnectionEntry)?.IsInterConnection != true))
        .Select(ec => EntriesConnectionData.FromObject(ec)).ToArray();
      InterConnectedEntriesConnections = obj.EntriesConnections.Where(ec => ((ec.Entry1 as ConnectionEntry)?.IsInterConnection == true))
        .Select(ec => EntriesConnectionData.FromObject(ec)).ToArray();
      ConnectionEntriesConnections = obj.ConnectionEntriesConnections.Select(cec => ConnectionEntriesConnectionData.FromObject(cec)).ToArray();
    }

    protected void SetDataToObject(CompoundConnection obj, LogicalDocument document,
      Dictionary<int, ConnectionEntry> entries, Dictionary<CompoundConnection, CompoundConnectionData> connectionDatas)
    {
      SetDataToObject(obj);

      // Registering before the entries are added lets the caller's second pass find this data
      // object for the connection.
      connectionDatas[obj] = this;

      Source.SetDataToObject(obj.Source);
      if (Components != null)
      {
        obj.AddRange(Components.Select(componentData => componentData.ToObject()));
      }
      if (Entries != null)
      {
        obj.AddRange(Entries.Select(entryData => entryData.ToObject()));
      }

      IDictionary<int, Pin> connectionPins = null;
      IDictionary<int, ConnectionEntry> connectionEntries = null;
      GetConnectionEntries(obj, ref connectionEntries);

      // Dictionary.Add throws if an entry id is already present in the shared map.
      foreach (var (id, entry) in connectionEntries)
      {
        entries.Add(id, entry);
      }

      if (EntryPinMap != null)
      {
        // Pins are indexed only when a pin map must be resolved; the indexers in the lambdas throw
        // KeyNotFoundException for an id absent from this connection's components or entries.
        GetConnectionPins(obj, ref connectionPins);
        EntryPinMap.ToObject(obj.EntryPinMap, pinId => connectionPins[pinId], entryId => connectionEntries[entryId]);
      }
    }

    internal void ApplyEntriesToObject(LogicalDocument document, CompoundConnection obj, Dictionary<int, ConnectionEntry> entries)
    {
      if (EntriesConnections != null)
      {
        // Ids not found among the rebuilt connection entries fall back to any item in the
        // document, cast to BaseEntry.
        BaseEntry GetEntry(int id)
        {
          if (!entries.TryGetValue(id, out ConnectionEntry logicalObject))
          {
            return (BaseEntry)document.GetItemById(id);
          }

          return logicalObject;
        }

        // Links whose ToObject returns null are dropped rather than added.
        obj.AddRange(EntriesConnections.Select(ec => ec.ToObject(GetEntry)).Where(ec => ec != null));
      }

      if (InterConnectedEntriesConnections != null)
      {
        BaseEntry GetEntry(int id)
        {
          if (!entries.TryGetValue(id, out ConnectionEntry logicalObject))
          {
            return (BaseEntry)document.GetItemById(id);
          }

          return logicalObject;
        }

        obj.AddRange(InterConnectedEntriesConnections.Select(ec => ec.ToObject(GetEntry)).Where(ec => ec != null));
      }

      if (ConnectionEntriesConnections != null)
      {
        // Unlike the other links, both ends must be connection entries registered in the first
        // pass; a missing id throws.
        ConnectionEntry GetEntry(int id)
        {
          return entries[id];
        }

        obj.AddRange(ConnectionEntriesConnections.Select(cec => cec.ToObject(GetEntry)));
      }
    }

    private static void GetConnectionPins(CompoundConnection connection,
      ref IDictionary<int, Pin> connectionPins)
    {
      if (connectionPins == null)
      {
        // Flattens the pins of all components into one map keyed by pin Id; ToDictionary throws on
        // a repeated Id.
        connectionPins = connection.Components.SelectMany(c => c.Pins).ToDictionary(pin => pin.Id);
      }
    }

    private static void GetConnectionEntries(CompoundConnection connection,
      ref IDictionary<int, ConnectionEntry> connectionEntries)
    {
      if (connectionEntries == null)
      {
        connectionEntries = connection.Entries.ToDictionary(entry => entry.Id);
      }
    }

    #endregion Conversion Methods
  }
}
