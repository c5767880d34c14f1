/*
 * Keeps a project-wide index from object text to the per-sheet collectors that report it. Each
 * index maps a key, compared without regard to case, to a dictionary from sheet id to collector.
 * AddedSchematic and RemovedSchematic register or drop all five collectors of a sheet under every
 * key they report, and the public Add and Remove overloads change a single key. Lookups find the
 * key, ask the ISchematicFilter about each sheet, then read each accepted collector's own
 * occurrences and append them to a buffer the caller passes in, which is never cleared here.
 * Secondary indexes hold net-label bus formats, port and cross-sheet bus prefixes, and
 * power-object name mappings that expand one power name into others.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Collectors
{
    public class ProjectScopeObjectsCollector : IProjectScopeObjectsCollector
    {
        public ProjectScopeObjectsCollector() { }

        #region Default Collector Functions
        /// <summary>
        /// Registers the collector under text and creates the inner sheet-id map on first use.
        /// Dictionary.Add throws ArgumentException when the same sheet is already registered under
        /// that text, so each sheet may be added only once per key.
        /// </summary>
        private void AddCollector(
            Dictionary<string, Dictionary<Layer2Id, BaseCollector>> collectorMap,
            string text,
            BaseCollector collector)
        {
            if (!collectorMap.TryGetValue(text, out var collectors))
                collectorMap.Add(text, collectors = new Dictionary<Layer2Id, BaseCollector>());

            collectors.Add(collector.SchematicId, collector);
        }

        /// <summary>
        /// Removal goes by SchematicId alone, so any collector carrying that sheet id drops the
        /// entry. A missing key is ignored. An emptied inner map stays in the outer map, so later
        /// lookups still find the key and yield nothing.
        /// </summary>
        private void RemoveCollector(
            Dictionary<string, Dictionary<Layer2Id, BaseCollector>> collectorMap,
            string text,
            BaseCollector collector)
        {
            if (!collectorMap.TryGetValue(text, out var collectors)) return;

            collectors.Remove(collector.SchematicId);
        }

        /// <summary>
        /// For each registered sheet the filter accepts, appends every occurrence of text paired
        /// with the sheet id. For example, with {"VCC": {A: cA, B: cB}}, a filter accepting only A,
        /// and cA.Occurrences["VCC"] = [o1, o2], the buffer gains (o1, A) and (o2, A) after
        /// whatever it already held.
        /// </summary>
        private void CollectOccurrences(
            Dictionary<string, Dictionary<Layer2Id, BaseCollector>> collectorMap,
            string text,
            ISchematicFilter filter,
            List<(Layer2Id, Layer2Id)> outputBuffer)
        {
            if (!collectorMap.TryGetValue(text, out var collectors)) return;

            foreach (var kv in collectors)
            {
                Layer2Id schId = kv.Key;

                if (!filter.Accepts(schId)) continue;

                // This second lookup goes through the collector's own Occurrences dictionary and
                // its comparer. A sheet with no entry there is skipped.
                if (!kv.Value.Occurrences.TryGetValue(text, out var occs)) continue;

                foreach (var occ in occs)
                    outputBuffer.Add((occ, schId));
            }
        }
        #endregion

        #region Net Label Functions
        /// <summary>
        /// Maps net-label text to sheet id to collector. Keys are compared ordinally ignoring case,
        /// so "Clk" and "CLK" share one entry.
        /// </summary>
        private readonly Dictionary<string, Dictionary<Layer2Id, BaseCollector>>
            netLabelCollectors = new Dictionary<string, Dictionary<Layer2Id, BaseCollector>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Maps each bus format to the set of sheet ids that report it. The key uses BusSignals'
        /// own equality, and an entry is deleted once its set is empty.
        /// </summary>
        private readonly Dictionary<BusSignals, HashSet<Layer2Id>>
            netLabelBusFormatCollectors = new Dictionary<BusSignals, HashSet<Layer2Id>>();

        /// <summary>
        /// Registers one text, then re-adds all of the collector's bus formats. The HashSet makes
        /// it harmless to add a sheet id again.
        /// </summary>
        public void AddCollector(string text, NetLabelsCollector collector)
        {
            AddCollector(netLabelCollectors, text, collector);
            AddNetLabelBusCollector(collector);
        }

        /// <summary>
        /// Adds the sheet to the set of every bus format the collector reports, except the one
        /// whose text matches skippedText ignoring case. A null skippedText skips nothing.
        /// </summary>
        private void AddNetLabelBusCollector(NetLabelsCollector collector, string skippedText = null)
        {
            Layer2Id schId = collector.SchematicId;
            foreach (KeyValuePair<string, BusSignals> item in collector.GetNetLabelsBusFormat())
            {
                if (string.Equals(item.Key, skippedText, StringComparison.OrdinalIgnoreCase)) continue;

                if (!netLabelBusFormatCollectors.TryGetValue(item.Value, out HashSet<Layer2Id> schIds))
                    netLabelBusFormatCollectors.Add(item.Value, schIds = new HashSet<Layer2Id>());

                schIds.Add(schId);
            }
        }

        public void RemoveCollector(string text, NetLabelsCollector collector)
        {
            RemoveCollector(netLabelCollectors, text, collector);
            // Drops the sheet from every bus format it reports, then adds it back to the formats
            // that its other texts still use.
            RemoveNetLabelBusCollector(collector);
            AddNetLabelBusCollector(collector, text);
        }

        /// <summary>
        /// Takes the sheet out of each bus format the collector reports now. Formats it no longer
        /// reports keep the sheet.
        /// </summary>
        private void RemoveNetLabelBusCollector(NetLabelsCollector collector)
        {
            Layer2Id schId = collector.SchematicId;

            foreach (KeyValuePair<string, BusSignals> item in collector.GetNetLabelsBusFormat())
            {
                if (!netLabelBusFormatCollectors.TryGetValue(item.Value, out HashSet<Layer2Id> schIds)) continue;

                schIds.Remove(schId);

                // Deleting empty sets keeps GetBusLabelOccurrences from yielding formats that no
                // sheet uses.
                if (schIds.Count == 0)
                    netLabelBusFormatCollectors.Remove(item.Value);
            }
        }

        public void CollectNetLabelOccurrences(
            string text,
            ISchematicFilter filter,
            List<(Layer2Id occ, Layer2Id schematic)> outputBuffer)
        {
            CollectOccurrences(netLabelCollectors, text, filter, outputBuffer);
        }

        /// <summary>
        /// Lazily yields the raw text of each stored bus format whose prefix
        /// AreBusPrefixesCompatible accepts against busPrefix; no sheet filter applies. The
        /// dictionary is read while the caller enumerates, so adding or removing a bus format
        /// before enumeration ends makes the iterator throw InvalidOperationException.
        /// </summary>
        public IEnumerable<string> GetBusLabelOccurrences(string busPrefix)
        {
            foreach (var kv in netLabelBusFormatCollectors)
            {
                if (ConnectionUtils.AreBusPrefixesCompatible(busPrefix, kv.Key.BusPrefix))
                    yield return kv.Key.RawText;
            }
        }
        #endregion

        #region Ports Functions
        /// <summary>
        /// Port-relative objects are split by collector type: cross-sheet connectors go here, and
        /// ports go into portNameCollectors.
        /// </summary>
        private readonly Dictionary<string, Dictionary<Layer2Id, BaseCollector>>
            crossSheetNameCollectors = new Dictionary<string, Dictionary<Layer2Id, BaseCollector>>(StringComparer.OrdinalIgnoreCase);

        private readonly Dictionary<string, Dictionary<Layer2Id, BaseCollector>>
            portNameCollectors = new Dictionary<string, Dictionary<Layer2Id, BaseCollector>>(StringComparer.OrdinalIgnoreCase);

        public void AddCollector(string text, PortRelativesBaseCollector collector)
        {
            // AddCollector binds here to the private map overload, the only one matching the
            // Action signature; RemoveCollector below does the same.
            ProcessCollector(text, collector, AddCollector);
        }

        public void RemoveCollector(string text, PortRelativesBaseCollector collector)
        {
            ProcessCollector(text, collector, RemoveCollector);
        }

        /// <summary>
        /// Picks the index from the collector's runtime type. Any other PortRelativesBaseCollector
        /// subtype throws before either index changes.
        /// </summary>
        private void ProcessCollector(
            string text,
            PortRelativesBaseCollector collector,
            Action<Dictionary<string, Dictionary<Layer2Id, BaseCollector>>, string, BaseCollector> action)
        {
            switch (collector)
            {
                case CrossSheetConnectorsCollector _:
                    action(crossSheetNameCollectors, text, collector);
                    break;

                case PortsCollector _:
                    action(portNameCollectors, text, collector);
                    break;

                default:
                    throw new ArgumentOutOfRangeException($"Unhandled {nameof(PortRelativesBaseCollector)}: {collector.GetType().Name}.");
            }
        }

        public void CollectCrossSheetOccurrences(
            string text,
            ISchematicFilter filter,
            List<(Layer2Id occ, Layer2Id schematic)> outputBuffer)
        {
            CollectOccurrences(crossSheetNameCollectors, text, filter, outputBuffer);
        }

        public void CollectPortOccurrences(
            string text,
            ISchematicFilter filter,
            List<(Layer2Id occ, Layer2Id schematic)> outputBuffer)
        {
            CollectOccurrences(portNameCollectors, text, filter, outputBuffer);
        }
        #endregion

        #region Bussed Ports Functions
        /// <summary>
        /// Indexes keyed by bus prefix rather than object text, one for each port-relative
        /// collector type, with keys compared ignoring case.
        /// </summary>
        private readonly Dictionary<string, Dictionary<Layer2Id, BaseCollector>>
            busPrefixToCrossSheetNameCollectors = new Dictionary<string, Dictionary<Layer2Id, BaseCollector>>(StringComparer.OrdinalIgnoreCase);

        private readonly Dictionary<string, Dictionary<Layer2Id, BaseCollector>>
            busPrefixToPortNameCollectors = new Dictionary<string, Dictionary<Layer2Id, BaseCollector>>(StringComparer.OrdinalIgnoreCase);

        public void AddCollectorByBusPrefix(string busPrefix, PortRelativesBaseCollector collector)
        {
            ProcessCollectorByBusPrefix(busPrefix, collector, AddCollector);
        }

        public void RemoveCollectorByBusPrefix(string busPrefix, PortRelativesBaseCollector collector)
        {
            ProcessCollectorByBusPrefix(busPrefix, collector, RemoveCollector);
        }

        /// <summary>
        /// Does the same type dispatch as ProcessCollector, but into the bus-prefix indexes, using
        /// the prefix unchanged as the key.
        /// </summary>
        private void ProcessCollectorByBusPrefix(
            string busPrefix,
            PortRelativesBaseCollector collector,
            Action<Dictionary<string, Dictionary<Layer2Id, BaseCollector>>, string, BaseCollector> action)
        {
            switch (collector)
            {
                case CrossSheetConnectorsCollector _:
                    action(busPrefixToCrossSheetNameCollectors, busPrefix, collector);
                    break;

                case PortsCollector _:
                    action(busPrefixToPortNameCollectors, busPrefix, collector);
                    break;

                default:
                    throw new ArgumentOutOfRangeException($"Unhandled {nameof(PortRelativesBaseCollector)}: {collector.GetType().Name}.");
            }
        }

        public void CollectCrossSheetsNamesByBusPrefix(
            string busPrefix,
            ISchematicFilter filter,
            string crossSheetNameToIgnore,
            List<string> outputBuffer)
        {
            CollectPortRelativesNamesByBusPrefix(
                busPrefixToCrossSheetNameCollectors,
                busPrefix,
                filter,
                crossSheetNameToIgnore,
                outputBuffer);
        }

        public void CollectPortsNamesByBusPrefix(
            string busPrefix,
            ISchematicFilter filter,
            string portNameToIgnore,
            List<string> outputBuffer)
        {
            CollectPortRelativesNamesByBusPrefix(
                busPrefixToPortNameCollectors,
                busPrefix,
                filter,
                portNameToIgnore,
                outputBuffer);
        }

        /// <summary>
        /// Looks the prefix up by exact match, ignoring case, not through the compatibility check
        /// that GetBusLabelOccurrences uses. Names are not deduplicated across sheets: if sheets A
        /// and B both return ["D0", "D1"] and "D0" is ignored, the buffer gains D1 twice.
        /// </summary>
        private void CollectPortRelativesNamesByBusPrefix(
            Dictionary<string, Dictionary<Layer2Id, BaseCollector>> busPrefixToPortRelativeNameCollectors,
            string busPrefix,
            ISchematicFilter filter,
            string portRelativeNameToIgnore,
            List<string> outputBuffer)
        {
            if (!busPrefixToPortRelativeNameCollectors.TryGetValue(busPrefix, out var collectors)) return;

            foreach (var kv in collectors)
            {
                Layer2Id schId = kv.Key;

                if (!filter.Accepts(schId)) continue;

                // The cast holds because both bus-prefix indexes are filled only through
                // ProcessCollectorByBusPrefix and AddCollectorByBusPrefixes, which take
                // PortRelativesBaseCollector.
                var collector = (PortRelativesBaseCollector)kv.Value;

                var portsNames = collector.GetPortRelativesNamesByBusPrefix(busPrefix);

                for (int i = 0, n = portsNames.Count; i < n; i++)
                {
                    string portName = portsNames[i];

                    // This comparison is ordinal and case-sensitive, unlike the index keys. A null
                    // name to ignore skips nothing.
                    if (portName.Equals(portRelativeNameToIgnore)) continue;

                    outputBuffer.Add(portName);
                }
            }
        }
        #endregion

        #region Power Objects Functions
        private readonly Dictionary<string, Dictionary<Layer2Id, BaseCollector>>
            powerObjectNameCollectors = new Dictionary<string, Dictionary<Layer2Id, BaseCollector>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Maps a name mapping to the sheets whose power collector reports it.
        /// CollectPowerObjectOccurrences uses it to expand a text into further names through
        /// TryGetNames.
        /// </summary>
        private readonly Dictionary<string, Dictionary<Layer2Id, BaseCollector>>
            powerObjectNameMappingCollectors = new Dictionary<string, Dictionary<Layer2Id, BaseCollector>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Scratch set for a single CollectPowerObjectOccurrences call. It is shared across that
        /// call's sheets so that each mapped name is collected only once.
        /// </summary>
        private readonly HashSet<string> processedNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public void AddCollector(string text, PowerObjectsCollector collector)
        {
            AddCollector(powerObjectNameCollectors, text, collector);
        }

        public void RemoveCollector(string text, PowerObjectsCollector collector)
        {
            RemoveCollector(powerObjectNameCollectors, text, collector);
        }

        public void AddCollectorByNameMapping(string nameMapping, PowerObjectsCollector collector)
        {
            AddCollector(powerObjectNameMappingCollectors, nameMapping, collector);
        }

        public void RemoveCollectorByNameMapping(string nameMapping, PowerObjectsCollector collector)
        {
            RemoveCollector(powerObjectNameMappingCollectors, nameMapping, collector);
        }

        /// <summary>
        /// Collects direct matches for text first, then the matches for every name that text maps
        /// to.
        /// </summary>
        public void CollectPowerObjectOccurrences(
            string text,
            ISchematicFilter filter,
            List<(Layer2Id occ, Layer2Id schematic)> outputBuffer)
        {
            CollectOccurrences(powerObjectNameCollectors, text, filter, outputBuffer);

            // CanAcceptSomething skips the expansion when no sheet could pass. The mapping sheets
            // themselves are not filtered; only the occurrences found for the mapped names are.
            // For example, if text "GND" maps to AGND and DGND on one sheet and to AGND on
            // another, AGND and DGND are each looked up once.
            if (filter.CanAcceptSomething && powerObjectNameMappingCollectors.TryGetValue(text, out var powerObjectsCollectors))
            {
                foreach (var collector in powerObjectsCollectors.Values.Cast<PowerObjectsCollector>())
                {
                    if (!collector.TryGetNames(text, out var powerObjecsNames)) continue;

                    foreach (string name in powerObjecsNames)
                    {
                        // Add returns false, ignoring case, for a name already handled in this
                        // call.
                        if (!processedNames.Add(name)) continue;

                        CollectOccurrences(powerObjectNameCollectors, name, filter, outputBuffer);
                    }
                }

                // Clearing keeps names from carrying into the next call. It runs whenever the
                // branch that adds names has run.
                processedNames.Clear();
            }
        }
        #endregion

        #region Hidden Pins Functions
        /// <summary>
        /// Maps hidden-pin text to sheet id to collector, ignoring case. It has no secondary index.
        /// </summary>
        private readonly Dictionary<string, Dictionary<Layer2Id, BaseCollector>>
            hiddenPinsCollectors = new Dictionary<string, Dictionary<Layer2Id, BaseCollector>>(StringComparer.OrdinalIgnoreCase);

        public void AddCollector(string text, HiddenPinsCollector collector)
        {
            AddCollector(hiddenPinsCollectors, text, collector);
        }

        public void RemoveCollector(string text, HiddenPinsCollector collector)
        {
            RemoveCollector(hiddenPinsCollectors, text, collector);
        }

        public void CollectHiddenPinOccurrences(
            string text,
            ISchematicFilter filter,
            List<(Layer2Id occ, Layer2Id schematic)> outputBuffer)
        {
            CollectOccurrences(hiddenPinsCollectors, text, filter, outputBuffer);
        }
        #endregion

        /// <summary>
        /// Registers each of the sheet's five collectors under every text its Occurrences reports.
        /// It also fills the secondary indexes: net-label bus formats, cross-sheet and port bus
        /// prefixes, and power name mappings. A sheet already registered under any of those keys
        /// makes Dictionary.Add throw, and the indexes already updated keep their changes.
        /// </summary>
        public void AddedSchematic(Design.SchematicData schematic)
        {
            NetLabelsCollector netLabelsCollector = schematic.GetNetLabelsCollector();
            AddCollector(netLabelCollectors, netLabelsCollector);
            AddNetLabelBusCollector(netLabelsCollector);

            CrossSheetConnectorsCollector crossSheetCollector = schematic.GetCrossSheetConnectorsCollector();
            AddCollector(crossSheetNameCollectors, crossSheetCollector);
            AddCollectorByBusPrefixes(busPrefixToCrossSheetNameCollectors, crossSheetCollector);

            PortsCollector portsCollector = schematic.GetPortsCollector();
            AddCollector(portNameCollectors, portsCollector);
            AddCollectorByBusPrefixes(busPrefixToPortNameCollectors, portsCollector);

            PowerObjectsCollector powerObjectsCollector = schematic.GetPowerObjectsCollector();
            AddCollector(powerObjectNameCollectors, powerObjectsCollector);
            AddCollectorByNameMappings(powerObjectNameMappingCollectors, powerObjectsCollector);

            AddCollector(hiddenPinsCollectors, schematic.GetHiddenPinsCollector());
        }

        #region Aux Functions
        /// <summary>
        /// Registers the collector under every key its Occurrences holds at call time.
        /// </summary>
        private void AddCollector(
            Dictionary<string, Dictionary<Layer2Id, BaseCollector>> collectorMap,
            BaseCollector collector)
        {
            foreach (string text in collector.Occurrences.Keys)
                AddCollector(collectorMap, text, collector);
        }

        private void AddCollectorByBusPrefixes(
            Dictionary<string, Dictionary<Layer2Id, BaseCollector>> collectorMap,
            PortRelativesBaseCollector collector)
        {
            foreach (string busPrefix in collector.GetBusPrefixes())
                AddCollector(collectorMap, busPrefix, collector);
        }

        private void AddCollectorByNameMappings(
            Dictionary<string, Dictionary<Layer2Id, BaseCollector>> collectorMap,
            PowerObjectsCollector collector)
        {
            foreach (string nameMapping in collector.GetNameMappings())
                AddCollector(collectorMap, nameMapping, collector);
        }

        /// <summary>
        /// Mirrors AddedSchematic using the keys the collectors report now. It must run while they
        /// still report the texts, prefixes and mappings they were added with; any key no longer
        /// reported keeps the sheet's entry.
        /// </summary>
        public void RemovedSchematic(Design.SchematicData schematic)
        {
            NetLabelsCollector netLabelsCollector = schematic.GetNetLabelsCollector();
            RemoveCollector(netLabelCollectors, netLabelsCollector);
            RemoveNetLabelBusCollector(netLabelsCollector);

            CrossSheetConnectorsCollector crossSheetCollector = schematic.GetCrossSheetConnectorsCollector();
            RemoveCollector(crossSheetNameCollectors, crossSheetCollector);
            RemoveCollectorByBusPrefixes(busPrefixToCrossSheetNameCollectors, crossSheetCollector);

            PortsCollector portsCollector = schematic.GetPortsCollector();
            RemoveCollector(portNameCollectors, portsCollector);
            RemoveCollectorByBusPrefixes(busPrefixToPortNameCollectors, portsCollector);

            PowerObjectsCollector powerObjectsCollector = schematic.GetPowerObjectsCollector();
            RemoveCollector(powerObjectNameCollectors, powerObjectsCollector);
            RemoveCollectorByNameMappings(powerObjectNameMappingCollectors, powerObjectsCollector);

            RemoveCollector(hiddenPinsCollectors, schematic.GetHiddenPinsCollector());
        }

        /// <summary>
        /// The single-key overload ignores missing keys, so removing a sheet that was never
        /// registered changes nothing.
        /// </summary>
        private void RemoveCollector(
            Dictionary<string, Dictionary<Layer2Id, BaseCollector>> collectorMap,
            BaseCollector collector)
        {
            foreach (string text in collector.Occurrences.Keys)
                RemoveCollector(collectorMap, text, collector);
        }

        private void RemoveCollectorByBusPrefixes(
            Dictionary<string, Dictionary<Layer2Id, BaseCollector>> collectorMap,
            PortRelativesBaseCollector collector)
        {
            foreach (string busPrefix in collector.GetBusPrefixes())
                RemoveCollector(collectorMap, busPrefix, collector);
        }

        private void RemoveCollectorByNameMappings(
            Dictionary<string, Dictionary<Layer2Id, BaseCollector>> collectorMap,
            PowerObjectsCollector collector)
        {
            foreach (string nameMapping in collector.GetNameMappings())
                RemoveCollector(collectorMap, nameMapping, collector);
        }
        #endregion
    }
}
