/*
 * Turns schematic design objects into IDMObject records for cross probing. Each
 * CreateLogicalObject overload picks a TWorkspaceObjectId kind, a descriptor and a key, then
 * passes them with the object's file path, data and handle to a FakeDMAdapter. Net, bus and
 * connection keys come from DefineNetNameForCrossProbe. It uses the schematics collection captured
 * at construction and tries a non-empty net label first, then a connected pin, sheet entry,
 * cross-sheet connector, port or power object, and finally a caller-given default. The error kind
 * passed in at construction changes the Part and ConnectionLink results. PinsOccurrencesCollector
 * separately deduplicates pin occurrences and indexes them by id.
 */
using static Melnotro.Edp.Classes.Extensions;
using Melnotro.Sch.Base;
using Melnotro.Sch.Base.Base;
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Base.ObjectPooling.ObjectsPools;
using Melnotro.Sch.Base.Primitives;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Compilation.Adapters;
using Melnotro.Sch.Compilation.DesignExtensions;
using Melnotro.Sch.Compilation.Validation;
using Melnotro.Sch.Core;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Design.ElectronicsSystemDesign;
using Melnotro.Sch.Core.Data;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Core.Metadata;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using RT_SchDataModel;
using RT_Workspace;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Melnotro.Sch.Compilation.Model
{
    /// <summary>
    /// Resolves objects for cross probing
    /// </summary>
	public class ObjectsResolver
	{
		readonly ProjectAdapter project;
        /// <summary>
        /// Taken once from project.Schematics at construction; the ConnectionLink overload and
        /// DefineNetNameForCrossProbe resolve schematic ids through it.
        /// </summary>
        readonly ISchematicsCollection schematics;
        /// <summary>
        /// Fixed for the life of the resolver, so every Part and ConnectionLink result from one
        /// instance is shaped for this one error kind.
        /// </summary>
        readonly TErrorKind errorKind;
        
		public ObjectsResolver(ProjectAdapter project, TErrorKind errorKind)
        {
            this.project = project;
			schematics = project.Schematics;
            this.errorKind = errorKind;
        }
        
		/// <summary>
		/// The key is the resolved net name with the location suffix appended. When nothing on the
		/// bus yields a name, the key is "N000-X[X..X]" with an empty suffix. The descriptor is
		/// prefixed with "Bus ".
		/// </summary>
		public IDMObject CreateLogicalObject(Bus srcBus)
		{
			string document = srcBus.GetSchematicFilePath();
			TWorkspaceObjectId type = TWorkspaceObjectId.eIdBus;
			// For cross probing, use name only without "Bus="
			var key = DefineNetNameForCrossProbe(srcBus, "N000-X[X..X]", out string locationString, out string descriptor) + locationString;

            return new FakeDMAdapter(document, type, srcBus.SchData, $"Bus {descriptor}", key, null,
				null, srcBus.SchData?.GetHandle());
		}

		/// <summary>
		/// Returns null when no schematic is found, when the link has no connections, or when the
		/// chosen connection's type is not handled below. Functional connection lines are looked up
		/// in the electronics system design document; every other link is looked up by its
		/// schematic id.
		/// </summary>
		public IDMObject CreateLogicalObject(ConnectionLink srcConnectionLink)
		{
			SchematicData schematic = srcConnectionLink.ConnectionsType == ConnectionType.eFunctionalConnectionLine
				? project.GetElectronicsSystemDesignDocumentAdapter()?.DocumentData
				: schematics.Get(srcConnectionLink.GetSchematicId());
            if (schematic != null)
			{
				// Pooled objects handed out by GetConnections are registered in this scope. The
				// finally block returns them on every exit path, including the early returns
				// inside the try.
				var connectionsScopes = new PooledObjectsReturnScope();
				try
				{
                    // The ordering makes the pick deterministic. Non-empty connections come first
                    // (false sorts before true), then the most net labels, then the most connected
                    // pins, then the lowest Id. Example: A is empty, B has 1 label and 2 pins, C
                    // has 1 label and 3 pins; C is chosen.
                    var firstConnection = srcConnectionLink.GetConnections(schematic.CoreObjectProvider, ref connectionsScopes)
                        .OrderBy(srcConn => srcConn.IsEmpty())
						.ThenByDescending(srcConn => srcConn.GetNetLabelsIds().Count)
						.ThenByDescending(srcConn => srcConn.GetConnectedPinsCount())
						.ThenBy(srcConn => srcConn.Id)
						.FirstOrDefault();
					if (firstConnection != null)
					{
						var document = schematic.GetFilePath();
						var type = TWorkspaceObjectId.eIdNet;
						string key;
						string descriptor;
						List<string> functionalConnectionsParticipantsIds;

						switch (firstConnection.GetConnectionType())
						{
							case ConnectionType.eNet:
							case ConnectionType.eBus:
								// This is a numeric range test on the enum, so it relies on the
								// bus-related error kinds being declared between these two
								// members. Inside that range the wire is reported as a bus slice
								// and falls back to the bus-style default name.
								if (errorKind is >= TErrorKind.olEC_BusIndexOutOfRange and <= TErrorKind.olEC_BusSliceNetSetSizeMismatch)
								{
									var prefix = DefineNetNameForCrossProbe(firstConnection, "N000-X[X..X]", out var locationStr, out var desc);
									descriptor = $"Bus Slice {desc}";
									key = prefix + locationStr;
								}
								else
								{
									var prefix = DefineNetNameForCrossProbe(firstConnection, "N000-X", out var locationStr, out var desc);
									descriptor = $"Wire {desc}";
									key = prefix + locationStr;
								}
								break;

							case ConnectionType.eSignalHarness:
								// For a harness, the key still comes from the net naming rules,
								// but the descriptor names only the schematic file, not the net.
								var prefixID = DefineNetNameForCrossProbe(firstConnection, "N000-X", out var locationStrID, out var descID);
								descriptor = $"Harness Definition in {PathHelper.GetFileName(document)}";
								key = prefixID + locationStrID;
								break;

							case ConnectionType.eFunctionalConnectionLine:
								// Enumerates the link's connections a second time with the same
								// return scope and collects each participant's unique id in
								// enumeration order.
								functionalConnectionsParticipantsIds = srcConnectionLink
                                    .GetConnections(schematic.CoreObjectProvider, ref connectionsScopes)
									.Select(connection => connection.SchData.GetUniqueId())
									.ToList();
								descriptor = $"Interface {((FunctionalConnectionLine)firstConnection).Designator}";
								// With zero or one participant the key is empty. Otherwise the ids
								// are joined with '#'; for example, participants with ids "a" and
								// "b" give the key "a#b".
								key = functionalConnectionsParticipantsIds.Count <= 1
									? string.Empty
									: string.Join($"{'#'}", functionalConnectionsParticipantsIds) ?? "";
								break;

							default:
								return null;
						}

						return new FakeDMAdapter(document, type, firstConnection.SchData, descriptor, key, null,
							null, firstConnection.SchData?.GetHandle());
					}
				}
				finally
				{
					connectionsScopes.Dispose();
				}
			}

			return null;
		}

		public IDMObject CreateLogicalObject(CrossSheetConnector srcCrossSheet)
		{
			var schematicFilePath = srcCrossSheet.GetSchematicFilePath();
            var objectKind = TWorkspaceObjectId.eIdCrossSheet;

            // The descriptor comes from the signals on the connector's pin. The key is just the
            // connector name, with no location suffix.
            var netItemDescriptor = srcCrossSheet.GetPin().Signals.Value.GetNetItemDescriptor(objectKind);
            return new FakeDMAdapter(schematicFilePath, objectKind, srcCrossSheet.SchData,
				netItemDescriptor, srcCrossSheet.GetName(), description: null,
				null, srcCrossSheet.SchData.GetHandle());
		}

		public IDMObject CreateLogicalObject(DifferentialPair srcDifferentialPair)
		{
			var schematicFilePath = srcDifferentialPair.GetSchematicFilePath();
			var objectKind = TWorkspaceObjectId.eIdDifferentialPair;
			var diffPairDescriptor = ObjectsDescriptorsUtils.GetDifferentialPairDescriptor();
			
			return new FakeDMAdapter(schematicFilePath, objectKind, srcDifferentialPair.SchData,
				diffPairDescriptor, key: null, description: null,
				null, srcDifferentialPair.SchData.GetHandle());
		}

		/// <summary>
		/// Only NoErc, ParameterSetBase and Probe directives contribute their SchData. Any other
		/// directive yields null data and a null handle but keeps the file path and descriptor.
		/// </summary>
		public IDMObject CreateLogicalObject(DirectiveObject srcDirectiveObject)
		{
			var schematicFilePath = srcDirectiveObject.GetSchematicFilePath();
			var objectKind = TWorkspaceObjectId.eIdDirective;
			ISchDataGraphicalObject schData;
            switch (srcDirectiveObject)
			{
				case NoErc noErc:
					schData = noErc.SchData;
					break;
				case ParameterSetBase parametersSet:
					schData = parametersSet.SchData;
					break;
				case Probe probe:
					schData = probe.SchData;
					break;

				default:
					schData = null;
					break;
			}

			return new FakeDMAdapter(schematicFilePath, objectKind, schData,
				srcDirectiveObject.GetDirectiveObjectDescriptor(), key: null, description: null,
				null, schData?.GetHandle());
		}

		public IDMObject CreateLogicalObject(HarnessConnector srcHarnessConnector)
		{
			var schematicFilePath = srcHarnessConnector.GetSchematicFilePath();
			var objectKind = TWorkspaceObjectId.eIdHarnessConnector;
			var schData = srcHarnessConnector.SchData;
			var harnessConnectorDescriptor = srcHarnessConnector.GetHarnessConnectorDescriptor();
			// The location is folded into the key, so two connectors with the same name stay
			// distinct. For example, name H1 at (100, 200) gives "H1|LocX=100|LocY=200".
			string key = $"{srcHarnessConnector.GetName()}" +
				$"|LocX={srcHarnessConnector.Location.X}" +
				$"|LocY={srcHarnessConnector.Location.Y}";

			return new FakeDMAdapter(schematicFilePath, objectKind, schData,
				harnessConnectorDescriptor, key, null, 148,
				schData.GetHandle());
		}

		public IDMObject CreateLogicalObject(HarnessEntry srcHarnessEntry)
		{
			var schematicFilePath = srcHarnessEntry.GetSchematicFilePath();
			var objectKind = TWorkspaceObjectId.eIdHarnessEntry;
			var harnessEntryDescriptor = srcHarnessEntry.GetHarnessEntryDescriptor();

			return new FakeDMAdapter(schematicFilePath, objectKind, srcHarnessEntry.SchData,
				harnessEntryDescriptor, srcHarnessEntry.GetName(), null,
				149, srcHarnessEntry.SchData?.GetHandle());
		}

		/// <summary>
		/// The key is the net name plus location suffix, built the same way as for a bus but with
		/// the "N000-X" default. The descriptor is prefixed with "Wire ".
		/// </summary>
		public IDMObject CreateLogicalObject(Net srcNet)
		{
			var schematicFilePath = srcNet.GetSchematicFilePath();
			var objectKind = TWorkspaceObjectId.eIdNet;

			// For cross probing, use name only without "Net="
			var key = DefineNetNameForCrossProbe(srcNet, "N000-X", out var locationString, out var descriptor);
			return new FakeDMAdapter(schematicFilePath, objectKind, srcNet.SchData, $"Wire {descriptor}",
				key + locationString, null, null, srcNet.SchData?.GetHandle());
		}

		public IDMObject CreateLogicalObject(NetLabel srcNetLabel)
		{
			var schematicFilePath = srcNetLabel.GetSchematicFilePath();
            var objectKind = TWorkspaceObjectId.eIdNetLabel;

			var netItemDescriptor = srcNetLabel.Signals.Value.GetNetItemDescriptor(objectKind);
			return new FakeDMAdapter(schematicFilePath, objectKind, srcNetLabel.SchData,
				netItemDescriptor, srcNetLabel.GetName(), description: null,
				null, srcNetLabel.SchData.GetHandle());
		}

		public IDMObject CreateLogicalObject(Part srcPart)
		{
			var schematicFilePath = srcPart.GetSchematicFilePath();
            TWorkspaceObjectId type;
            string descriptor;
            // The unique-id and data-consistency error kinds report the whole component, with a
            // component descriptor. Every other error kind reports the single part.
            switch (errorKind)
            {
                case TErrorKind.olEC_UniqueIdsNotSameImplementationSymbol:
                case TErrorKind.olEC_UniqueIdsNotSameComponent:
                case TErrorKind.olEC_DataConsistencyProblem:
                    type = TWorkspaceObjectId.eIdFullComponent;
                    descriptor = srcPart.GetComponentDescriptor();
                    break;

                default:
                    type = TWorkspaceObjectId.eIdPart;
                    descriptor = srcPart.GetPartDescriptor();
                    break;

            }

            // The key is the part designator and the description is the current part id rendered
            // as text.
            return new FakeDMAdapter(schematicFilePath, type, srcPart.SchData,
				descriptor, srcPart.Designator, $"{srcPart.CurrentPartId}",
				null, srcPart.SchData.GetHandle());
		}

		public IDMObject CreateLogicalObject(SheetEntry srcSheetEntry)
		{
			var schematicFilePath = srcSheetEntry.GetSchematicFilePath();
            var type = TWorkspaceObjectId.eIdSheetEntry;
			// The key joins the owning sheet symbol's raw schematic file name and the entry name
			// with '-'. For example, file Power.SchDoc and entry VCC give "Power.SchDoc-VCC".
			string keyPrefix = srcSheetEntry.OwnerObject.GetSymbolSchematicFileNameRaw() + "-" + srcSheetEntry.GetName();
            var sheetEntryDescriptor = srcSheetEntry.GetSheetEntryDescriptor();

			return new FakeDMAdapter(schematicFilePath, type, srcSheetEntry.SchData,
				sheetEntryDescriptor, keyPrefix, null,
				null, srcSheetEntry.SchData.GetHandle());
		}

		public IDMObject CreateLogicalObject(Pin srcPin)
		{
			var schematicFilePath = srcPin.GetSchematicFilePath();
            var type = TWorkspaceObjectId.eIdPin;
			// The key is the owner designator, a '-', then the pin designator. When the pin
			// designator is empty, the pin's data name is used instead; for example, U1 and pin 3
			// give "U1-3".
			var keyPrefix = $"{srcPin.OwnerObject.Designator}{'-'}{(srcPin.Designator.Length > 0 ? srcPin.Designator : srcPin.SchData.GetName())}";
			var pinDescriptor = srcPin.GetPinDescriptor();

			return new FakeDMAdapter(schematicFilePath, type, srcPin.SchData,
				pinDescriptor, keyPrefix, null,
				null, srcPin.SchData.GetHandle());
        }

		public IDMObject CreateLogicalObject(Port srcPort)
		{
			var schematicFilePath = srcPort.GetSchematicFilePath();
            var objectKind = TWorkspaceObjectId.eIdPort;

            // As with cross-sheet connectors and net labels, the descriptor comes from the
            // attached signals and the key is the port name.
            var netItemDescriptor = srcPort.Signals.Value.GetNetItemDescriptor(objectKind);
            return new FakeDMAdapter(schematicFilePath, objectKind, srcPort.SchData,
				netItemDescriptor, srcPort.GetName(), description: null,
				null, srcPort.SchData.GetHandle());
		}

		public IDMObject CreateLogicalObject(PowerObject srcPowerObject)
		{
			var schematicFilePath = srcPowerObject.GetSchematicFilePath();
			var objectKind = TWorkspaceObjectId.eIdPowerObject;

			// The descriptor is read from the signals on the power object's pin rather than from
			// the object itself.
			var netItemDescriptor = srcPowerObject.GetPin().Signals.Value.GetNetItemDescriptor(objectKind);
			return new FakeDMAdapter(schematicFilePath, objectKind, srcPowerObject.SchData,
				netItemDescriptor, srcPowerObject.GetName(), description: null,
				null, srcPowerObject.SchData.GetHandle());
		}

		public IDMObject CreateLogicalObject(Parameter srcParameter)
		{
			var schematicFilePath = srcParameter.GetSchematicFilePath();
			var objectKind = TWorkspaceObjectId.eIdParameter;

			return new FakeDMAdapter(schematicFilePath, objectKind, srcParameter.SchData,
				srcParameter.SchData.GetParameterDescriptor(), key: null, description: null,
				null, srcParameter.SchData.GetHandle());
		}

		public IDMObject CreateLogicalObject(SheetSymbol srcSheetSymbol)
		{
			var schematicFilePath = srcSheetSymbol.GetSchematicFilePath();
			var objectKind = TWorkspaceObjectId.eIdSheetSymbol;
            return new FakeDMAdapter(schematicFilePath, objectKind, srcSheetSymbol.SchData,
				srcSheetSymbol.GetSheetSymbolDescriptor(), srcSheetSymbol.GetName(), description: null,
				null, srcSheetSymbol.SchData.GetHandle());
		}

		public IDMObject CreateLogicalObject(SignalHarness srcSignalHarness)
		{
			var schematicFilePath = srcSignalHarness.GetSchematicFilePath();
			// A signal harness is reported with the net kind, a file-based descriptor and no key.
			var objectKind = TWorkspaceObjectId.eIdNet;
			var descriptor = $"Harness Definition in {PathHelper.GetFileName(schematicFilePath)}";

			return new FakeDMAdapter(schematicFilePath, objectKind, srcSignalHarness.SchData,
				descriptor, key: null, description: null, null,
				srcSignalHarness.SchData?.GetHandle());
		}

		/// <summary>
		/// Finds the project document whose path matches the schematic's file path; no object-level
		/// data is involved.
		/// </summary>
		public IDocument ResolveLogicalObject(SchematicData srcSchematic)
		{
			return project.GetDocumentByPath(srcSchematic.GetFilePath());
		}

		/// <summary>
		/// Carries no file path, data or handle. The key keeps the full name returned by
		/// GetFileName, while the descriptor strips it down to the file name part with
		/// Path.GetFileName.
		/// </summary>
		public IDMObject CreateLogicalObject(HarnessDefinitionInfo srcHarnessDefinitionInfo)
		{
			return new FakeDMAdapter(null, TWorkspaceObjectId.eIdHarnessDefinition, null,
				$"Harness Definition in {Path.GetFileName(srcHarnessDefinitionInfo.GetFileName())}",
				$"DocumentPath={srcHarnessDefinitionInfo.GetFileName()}", null, null, null);

		}

		/// <summary>
		/// Returns the name used as a cross-probe key. locationString receives a "|LocX=..|LocY=.."
		/// suffix for the object that supplied the name, and descriptor receives the display name.
		/// When the schematic cannot be found, or no candidate yields a name, all three fall back
		/// to the default with an empty location.
		/// </summary>
		private string DefineNetNameForCrossProbe(Connection connection, string defaultNetName, out string locationString, out string descriptor)
		{
			SchematicData schematic = schematics.Get(connection.GetSchematicId());
            
            // Check labels in Schematic
			if (schematic != null)
			{
				// Labels are tried in the order GetNetLabelsIds gives them. Labels missing from
				// the schematic and labels with empty text are skipped, and the first usable one
				// wins, with that label's location.
				foreach (var labelId in connection.GetNetLabelsIds())
				{
					var netOrBusLabel = schematic.GetObject<NetLabel>(labelId);
					if (netOrBusLabel != null)
					{
                        var netOrBusText = netOrBusLabel.Text;
                        if (netOrBusText.Length > 0)
                        {
                            locationString = $"|LocX={netOrBusLabel.Location.X}" +
								$"|LocY={netOrBusLabel.Location.Y}";
                            return descriptor = netOrBusText;
                        }
                    }
                }
				
				// Pins have a Designator
				var connectionsScopes = new PooledObjectsReturnScope();
				try
				{
					// Connected items are examined in order, and the first pin, or the first named
					// sheet entry, cross-sheet connector, port or power object, decides the
					// result. Items of any other kind are passed over.
					foreach (PinBase pinOrSheetEntry in connection.GetConnectedPins(schematic.CoreObjectProvider, ref connectionsScopes))
					{
						if (pinOrSheetEntry is Pin pin)
						{
							string part = string.Empty;
							// A part suffix is added only for a multi-part owner whose pin belongs
							// to a non-zero part. The suffix goes into the returned key but not
							// the descriptor. For example, owner U1 with suffix S and pin 5 gives
							// the key "NetU1S_5" and the descriptor "NetU1_5".
							if (pin.OwnerObject.IsMultiPart() && pin.SchData.GetOwnerPartId() != 0)
							{
								part = pin.OwnerObject.CurrentPartId.GetIndexInAlphanumericForm();
							}

	                        locationString = $"|LocX={pin.Location.X}" +
								$"|LocY={pin.Location.Y}";
	                        descriptor = $"Net{pin.OwnerObject.Designator}" + '_' + pin.Designator;
							return $"Net{pin.OwnerObject.Designator}{part}" + '_' + pin.Designator;
						}
						else if (pinOrSheetEntry is SheetEntry
							|| pinOrSheetEntry.OwnerObject is CrossSheetConnector
							|| pinOrSheetEntry.OwnerObject is Port
							|| pinOrSheetEntry.OwnerObject is PowerObject)
						{
							// Then we have a cross-probe from a sheet entry or cross sheet connector or port or power port
							var name = pinOrSheetEntry.GetName();
	                        if (name.Length > 0)
	                        {
								// A sheet entry reports its own location; for the other kinds the
								// location of the owning object is used.
								var locStr = pinOrSheetEntry switch
								{
									SheetEntry sheetEntry => $"|LocX={pinOrSheetEntry.Location.X}" +
										$"|LocY={pinOrSheetEntry.Location.Y}",
									_ => $"|LocX={pinOrSheetEntry.OwnerObject.Location.X}" +
										$"|LocY={pinOrSheetEntry.OwnerObject.Location.Y}"
								};
								locationString = locStr;
								return descriptor = name;
							}
	                    }
					}
				}
				finally
				{
					connectionsScopes.Dispose();
				}
			}

			// If none of the above name options seem to work return the default name for the net
			locationString = string.Empty;
			return descriptor = defaultNetName;
		}

		public IDMObject CreateLogicalObject(FunctionalBlock srcFunctionalBlock)
		{
			var schData = srcFunctionalBlock.SchData;
			var objectKind = TWorkspaceObjectId.eIdSLDiagramBlock;
			// The handle serves both as the key and as the handle argument, so the block is
			// identified by its handle rather than by a name.
			var key = schData.GetHandle();

			var schematicFilePath = srcFunctionalBlock.GetSchematicFilePath();
			var functionDescription = srcFunctionalBlock.GetFunctionDescription();
			return new FakeDMAdapter(schematicFilePath, objectKind, schData,
				functionDescription, key, null, null,
				schData.GetHandle());
		}
	}

    /// <summary>
    /// Collects pin occurrences of signals that are convenient to be associated with corresponding IL connections.
    /// Temporarily added due to 74270430 and 74361313, additional analysis should be done to decide on whether the approach is applicable.
    /// </summary>
    public class PinsOccurrencesCollector
    {
        /// <summary>
        /// Each pin occurrence is stored once, judged by PinInfo equality. Only an occurrence that
        /// is newly added to the set is also indexed in the multimap under pin.Value.Id, so
        /// repeated signals add no duplicate entries.
        /// </summary>
        public void CollectPinsOccurrences(SignalInfo signalInfo)
        {
            foreach (var pin in signalInfo.GetAllPins())
            {
                if (collectedPinsOccurrences.Add(pin))
                {
                    pinIdToOccurrences.Add(pin.Value.Id, pin);
                }
            }
        }

        /// <summary>
        /// Returns the instance already held in the set that equals the argument, rather than the
        /// argument itself, or null when no equal occurrence has been collected.
        /// </summary>
        public PinInfo GetCollectedPinOccurrenceThatMatches(PinInfo pinOccurrence)
        {
            if (collectedPinsOccurrences.TryGetValue(pinOccurrence, out var actualPinOccurrence))
            {
                return actualPinOccurrence;
            }
            return null;
        }

        // NOTE: initial capacity of hashset and mutlimap was calculated on a real design during manual testing.
        private readonly HashSet<PinInfo> collectedPinsOccurrences = new(capacity: 1103);

        /// <summary>
        /// Used to resolve primitive id associated with physical connection into multiple IL pins that do not belong to the same physical connection.
        /// </summary>
        private readonly MultiMapFast<Layer2Id, PinInfo> pinIdToOccurrences = new();
    }
}
