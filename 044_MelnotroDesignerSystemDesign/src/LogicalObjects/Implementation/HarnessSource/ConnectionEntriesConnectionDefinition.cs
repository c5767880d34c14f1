/*
 * Records how two connection entries of a harness are wired together: the entry definition ids of
 * both ends and an ordered list of pin-name pairs. It is filled either from a live
 * ConnectionEntriesConnection, with entries mapped through a DefinitionMap and pins named from
 * each InternalConnection, or from a design-model definition that already holds mapped ids and
 * names. IsImplementedBy rebuilds the names from a live connection with the same GetPinName rule
 * and compares them with the stored list.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections;
using RT_SystemDesign.ECO;
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Nets;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.HarnessSource
{
    public class ConnectionEntriesConnectionDefinition : BaseLogicalObject
    {
        /// <summary>
        /// Sentinel written in place of a pin name when that side of the connection has a NoPin.
        /// </summary>
        public const string NoPinName = "__NO_CONNECT__";

        public int Order { get; set; }
        
        public int Entry1 { get; set; }

        public int Entry2 { get; set; }

        /// <summary>
        /// Stays null until one of the Import overloads runs, and IsImplementedBy reads its Count,
        /// so Import has to come first.
        /// </summary>
        public List<(string first, string second)> Connections { get; set; }

        /// <summary>
        /// Both names are null when this object has no HarnessDefinition owner or the id matches no
        /// entry definition there.
        /// </summary>
        public string Entry1Name => GetEntryDefinition(Entry1)?.Designator;
        public string Entry2Name => GetEntryDefinition(Entry2)?.Designator;

        public ConnectionEntriesConnectionDefinition(int id) : base(id)
        {
        }

        public void Import(ConnectionEntriesConnection source, DefinitionMap entriesMap)
        {
            Entry1 = GetEntryDefinitionId(source.ConnectionEntry1, entriesMap);
            Entry2 = GetEntryDefinitionId(source.ConnectionEntry2, entriesMap);
            Connections = new List<(string, string)>();

            // Only InternalConnection items are recorded, in enumeration order, and other physical
            // connection types are skipped.
            foreach (InternalConnection connection in source.PhysicalConnections.OfType<InternalConnection>())
            {
                var pinPair = connection.PinPair;
                var pin1Name = GetPinName(source.ConnectionEntry1, pinPair.Pin1);
                var pin2Name = GetPinName(source.ConnectionEntry2, pinPair.Pin2);
                Connections.Add((pin1Name, pin2Name));
            }
        }

        public void Import(IDM_SystemDesignConnectionDefinition source)
        {
            // Assumes that the connection connector and that the connection entries have already been imported
            Entry1 = source.DM_GetMappedEntry1();
            Entry2 = source.DM_GetMappedEntry2();
            Connections = new List<(string, string)>();

            string name1 = string.Empty;
            string name2 = string.Empty;
            for (int i = 0; i < source.DM_GetConnectionCount(); ++i)
            {
                source.DM_GetConnection(i, ref name1, ref name2);
                Connections.Add((name1, name2));
            }
        }

        static string GetPinName(ConnectionEntry entry, Pin pin)
        {
            // NoPin is checked first, so it takes priority over the termination rule below.
            if (pin is NoPin)
                return NoPinName;

            // A missing entry or a non-default termination names the pin by its component's
            // designator, and only an entry with the default termination uses the pin id. For
            // example, a pin "3" on component "J1" gives "3" under the default termination and
            // "J1" otherwise. The result is null if the pin or its component is null.
            if (entry == null || entry.TerminationType != default(Rt_SystemDesign.TerminationType))
                return pin?.Component?.Designator;

            return pin?.PinId;
        }

        static int GetEntryDefinitionId(ConnectionEntry entry, DefinitionMap entriesMap)
        {
            // A null entry is looked up as -1, the same id ComponentDefinition uses for a
            // component without entries.
            return entriesMap.GetDefinitionId(entry?.Id ?? -1);
        }
        public bool IsImplementedBy(ConnectionEntriesConnection other, DefinitionMap entriesMap)
        {
            if (GetEntryDefinitionId(other.ConnectionEntry1, entriesMap) != Entry1) return false;
            if (GetEntryDefinitionId(other.ConnectionEntry2, entriesMap) != Entry2) return false;

            var otherConnections = other.PhysicalConnections.OfType<InternalConnection>().ToList();

            // Matching is positional: the counts must agree, then stored pair i is compared with
            // the i-th internal connection. The same pairs in another order fail, and a stored
            // ("1","2") against ("2","1") fails because each end is compared ordinally.
            if (otherConnections.Count != Connections.Count)
                return false;

            for (int i = 0; i < otherConnections.Count; i++)
            {
                var otherPinNames = otherConnections[i].PinPair;
                var otherPin1Name = GetPinName(other.ConnectionEntry1, otherPinNames.Pin1);
                var otherPin2Name = GetPinName(other.ConnectionEntry2, otherPinNames.Pin2);
                if (!Connections[i].Equals((otherPin1Name, otherPin2Name))) return false;
            }

            return true;
        }
        public EntryDefinition GetEntryDefinition(int entryDefinitionId)
        {
            var harnessDefinition = Owner as HarnessDefinition;
            if (harnessDefinition == null)
                return null;

            return harnessDefinition.EntryDefinitions.FirstOrDefault(e => e.Id == entryDefinitionId);
        }

        public override LogicalObjectKind Kind
        {
            get { return LogicalObjectKind.ConnectionDefinition; }
        }

        protected override BaseLogicalObject CreateClone(int id)
        {
            return new ConnectionEntriesConnectionDefinition(id: id);
        }
        public override void Assign(BaseLogicalObject source, Func<int> getId)
        {
        }
    }
}
