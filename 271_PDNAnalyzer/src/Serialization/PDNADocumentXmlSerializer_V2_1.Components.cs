/*
 * Reads and writes the XML for the parts of a power-distribution document that hang off
 * components: current loads, battery sources, their terminals, components, pins and the settings
 * block. Every reader follows one pattern: a callback switches on the current element's local
 * name, fills locals or a fresh model, and skips elements it does not know, and the model is
 * finished once the children are consumed. References are resolved against what the PDNADocument
 * already holds, so components and the net map must be loaded before the loads, sources and
 * terminals that point at them. Writers emit child elements in the order the matching readers
 * depend on, notably component before pins inside a terminal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Objects;
using PDNAnalyzer.Contracts.Serialization;
using PDNAnalyzer.DataModel;
using PDNAnalyzer.DataModel.Objects;
using Tuple = System.Tuple;

namespace PDNAnalyzer.Serialization
{
   public partial class PDNADocumentXmlSerializer_V2_1 : IPDNADocumentSerializer
   {
#region DataModel Deserialization

      /// <summary>
      /// Builds a current load from its element, where each known child sets one field and a
      /// repeated child overwrites the earlier value. Numeric children are parsed with XmlReader's
      /// typed readers, which throw on text that is not a valid number.
      /// </summary>
      private CurrentLoadDataModel ReadCurrentLoadModelData(XmlReader reader, PDNADocument document)
      {
         var currentLoad = new CurrentLoadDataModel();

         reader.ReadChildElements(() =>
         {
            switch (reader.LocalName)
            {
               case "Id":
                  currentLoad.Id = reader.ReadElementContentAsString();
                  break;
               case "GroundTerminal":
                  currentLoad.GroundTerminal = ReadTerminal(reader, document);
                  break;
               case "PowerTerminal":
                  currentLoad.PowerTerminal = ReadTerminal(reader, document);
                  break;
               case "ComponentReference":
                  currentLoad.Component = ReadComponentByReference(reader, document);
                  break;
               // Voltage criteria and load current are stored exactly as read, with no unit
               // conversion or range check at this point.
               case "MaxVoltageCriteria":
                  currentLoad.MaxVoltageCriteria = reader.ReadElementContentAsDouble();
                  break;
               case "MinVoltageCriteria":
                  currentLoad.MinVoltageCriteria = reader.ReadElementContentAsDouble();
                  break;
               case "LoadCurrentParameter":
                  currentLoad.LoadCurrent = reader.ReadElementContentAsDouble();
                  break;
               // Each PinLoad child becomes a (pin, load) pair added to PinsLoadCurrent. A PinLoad
               // without a Load child contributes 0, and one without a Pin child contributes a
               // null pin name.
               case "PinLoads":
                  foreach (var pinLoad in reader.ReadElementsArray("PinLoad", xmlReader =>
                           {
                              // These are declared inside the per-item callback, so they are fresh
                              // for every PinLoad and values never carry over from one entry to
                              // the next.
                              string? pin = null;
                              double load = 0;
                              reader.ReadChildElements(() =>
                              {
                                 switch (reader.LocalName)
                                 {
                                    case "Pin":
                                       pin = reader.ReadElementContentAsString();
                                       break;
                                    case "Load":
                                       load = reader.ReadElementContentAsDouble();
                                       break;
                                    default:
                                       reader.Skip();
                                       break;
                                 }
                              });
                              return Tuple.Create(pin, load);
                           }))
                     currentLoad.PinsLoadCurrent.Add(pinLoad.Item1, pinLoad.Item2);
                  break;
               default:
                  reader.Skip();
                  break;
            }
         });

         // A load with no ComponentReference falls back to the component of its power terminal,
         // and Component stays null only if both are absent. For example, a load whose XML holds
         // only a PowerTerminal referencing U1 ends with Component set to that terminal's U1
         // instance.
         currentLoad.Component ??= currentLoad.PowerTerminal?.Component;

         return currentLoad;
      }

      /// <summary>
      /// Mirrors ReadCurrentLoadModelData for a battery source. Terminal and component handling are
      /// the same, with current criteria, resistance and voltage in place of the voltage criteria
      /// and pin loads.
      /// </summary>
      private BatterySourceDataModel ReadBatterySourceDataModel(XmlReader reader, PDNADocument document)
      {
         var batterySource = new BatterySourceDataModel();

         reader.ReadChildElements(() =>
         {
            switch (reader.LocalName)
            {
               case "Id":
                  batterySource.Id = reader.ReadElementContentAsString();
                  break;
               case "GroundTerminal":
                  batterySource.GroundTerminal = ReadTerminal(reader, document);
                  break;
               case "PowerTerminal":
                  batterySource.PowerTerminal = ReadTerminal(reader, document);
                  break;
               case "ComponentReference":
                  batterySource.Component = ReadComponentByReference(reader, document);
                  break;
               case "MaxCurrentCriteria":
                  batterySource.MaxCurrentCriteria = reader.ReadElementContentAsDouble();
                  break;
               case "MaxGndPinsCurrentCriteria":
                  batterySource.MaxGndPinsCurrentCriteria = reader.ReadElementContentAsDouble();
                  break;
               case "MaxPowerPinsCurrentCriteria":
                  batterySource.MaxPowerPinsCurrentCriteria = reader.ReadElementContentAsDouble();
                  break;
               case "ResistanceParameter":
                  batterySource.Resistance = reader.ReadElementContentAsDouble();
                  break;
               case "VoltageParameter":
                  batterySource.Voltage = reader.ReadElementContentAsDouble();
                  break;
               default:
                  reader.Skip();
                  break;
            }
         });

         // Same fallback as for current loads: an explicit ComponentReference wins, otherwise the
         // power terminal's component is used.
         batterySource.Component ??= batterySource.PowerTerminal?.Component;

         return batterySource;
      }

      /// <summary>
      /// Writes only the children of a terminal, and the caller supplies the enclosing element. The
      /// component must go first because ReadTerminal resolves pin references against the component
      /// it has already read. With Pins written earlier, every pin would resolve to nothing.
      /// </summary>
      private void WriteTerminal(XmlWriter writer, ITerminalDataModel terminal)
      {
         WriteComponentReference(writer, terminal.Component);
         WriteNetReference(writer, terminal.Net);
         WritePinsReferences(writer, terminal.Pins);
      }

      /// <summary>
      /// Rebuilds a terminal from its reference children. The component and net are looked up
      /// through the document, and pins are matched only against the pins of the component read so
      /// far.
      /// </summary>
      private TerminalDataModel ReadTerminal(XmlReader reader, PDNADocument document)
      {
         // The locals start empty so a terminal missing any part still builds. The pins list
         // collects only references that resolved to a real pin.
         IComponentDataModel? component = null;
         INetDataModel? netData = null;
         var pins = new List<IPinDataModel>();
         reader.ReadChildElements(() =>
         {
            switch (reader.LocalName)
            {
               case "ComponentReference":
                  component = ReadComponentByReference(reader, document);
                  break;
               case "NetReference":
                  netData = ReadNetByReference(reader, document);
                  break;
               case "Pins":
                  // The lambda reads component at the moment Pins is reached, so pins resolve only
                  // when ComponentReference came earlier in the element. References that match no
                  // pin come back null and are dropped here, so a terminal can end up with fewer
                  // pins than were written.
                  foreach (var pin in reader.ReadElementsArray("PinReference", xmlReader => ReadPinByReference(xmlReader, component?.Pins)))
                     if (pin != null)
                        pins.Add(pin);
                  break;
               default:
                  reader.Skip();
                  break;
            }
         });

         // Net and component may be null here when their elements were absent or could not be
         // read.
         return new TerminalDataModel(netData, component, pins);
      }

      /// <summary>
      /// Wraps the component's identity in a ComponentReference element, which is the shape
      /// ReadComponentByReference reads back.
      /// </summary>
      private void WriteComponentReference(XmlWriter writer, IComponentDataModel component)
      {
         writer.WriteElement("ComponentReference", () => WriteComponentReferenceContent(writer, component));
      }

      /// <summary>
      /// Only identity fields are written. ReadComponentByReference matches on Id and Designator
      /// and uses DesignItemId only for the placeholder it builds when nothing matches.
      /// </summary>
      private void WriteComponentReferenceContent(XmlWriter writer, IComponentDataModel component)
      {
         writer.WriteElement("Id", component.Id);
         writer.WriteElement("Designator", component.Designator);
         writer.WriteElement("DesignItemId", component.DesignItemId);
      }

      /// <summary>
      /// Reads a full component and returns the document's own instance when one matches, so later
      /// references share a single object. Matching tries Id first and falls back to Designator,
      /// both ignoring case under the invariant culture.
      /// </summary>
      private IComponentDataModel ReadOrGetExistingComponents(XmlReader reader, PDNADocument document)
      {
         var component = ReadComponent(reader, document);

         // Example: a read component with Id "a1" and Designator "R5" matches an existing
         // component with Id "A1". If no Id matches, an existing component with designator "r5" is
         // returned instead.
         var existingComponent = document.Components.FirstOrDefault(
               checkComponent => string.Equals(checkComponent.Id, component.Id, StringComparison.InvariantCultureIgnoreCase)) ??
            document.Components.FirstOrDefault(checkComponent => string.Equals(checkComponent.Designator, component.Designator, StringComparison.InvariantCultureIgnoreCase));

         if (existingComponent != null)
            return existingComponent;

         // An unmatched component is flagged as missing and appended to document.Components. A
         // later read of the same Id then finds this instance instead of adding a second copy.
         component.IsMissing = true;
         document.Components.Add(component);
         return component;
      }

      /// <summary>
      /// Parses a full component element, including its pins. Fields absent from the XML keep the
      /// defaults set below: null strings, zero coordinates and zero resistance.
      /// </summary>
      private ComponentDataModel ReadComponent(XmlReader reader, PDNADocument document)
      {
         string id = null;
         string designator = null;
         string description = null;
         string designItemId = null;
         string value = null;
         int x = 0;
         int y = 0;
         var resistance = 0.0;
         var pins = new List<PinDataModel>();

         reader.ReadChildElements(() =>
         {
            switch (reader.LocalName)
            {
               case "UniqueID":
                  id = reader.ReadElementContentAsString();
                  break;
               case "Description":
                  description = reader.ReadElementContentAsString();
                  break;
               case "Designator":
                  designator = reader.ReadElementContentAsString();
                  break;
               case "DesignItemId":
                  designItemId = reader.ReadElementContentAsString();
                  break;
               case "Value":
                  value = reader.ReadElementContentAsString();
                  break;
               case "Resistance":
                  resistance = reader.ReadElementContentAsDouble();
                  break;
               case "X":
                  x = reader.ReadElementContentAsInt();
                  break;
               case "Y":
                  y = reader.ReadElementContentAsInt();
                  break;
               case "Pins":
                  // Each PinObject is parsed with ReadPin, which resolves the pin's net through
                  // the document's net map.
                  foreach (var pin in reader.ReadElementsArray("PinObject", xmlReader => ReadPin(xmlReader, document)))
                     pins.Add(pin);
                  break;
               default:
                  reader.Skip();
                  break;
            }
         });
         var component = new ComponentDataModel(id, designator, description, value, new LocationDataModel(x, y))
         {
            Resistance = resistance,
            DesignItemId = designItemId
         };
         // Pins are parsed before the component exists, so the back-reference is set here, before
         // AddPin, to give each pin its owner.
         foreach (var pin in pins)
         {
            pin.Component = component;
            component.AddPin(pin);
         }

         return component;
      }

      /// <summary>
      /// Resolves a ComponentReference to a component already in the document, requiring both Id
      /// and Designator to match under ordinal ignore-case comparison. Unlike
      /// ReadOrGetExistingComponents, a miss returns a new placeholder marked IsMissing that is not
      /// added to document.Components. Two references to the same unknown component therefore yield
      /// two separate objects.
      /// </summary>
      private IComponentDataModel ReadComponentByReference(XmlReader reader, PDNADocument document)
      {
         string id = null, designator = null, designItemId = null;

         reader.ReadChildElements(() =>
         {
            switch (reader.LocalName)
            {
               case "Id":
                  id = reader.ReadElementContentAsString();
                  break;
               case "Designator":
                  designator = reader.ReadElementContentAsString();
                  break;
               case "DesignItemId":
                  designItemId = reader.ReadElementContentAsString();
                  break;
            }
         });

         // The first document component that matches both fields is returned. DesignItemId is read
         // but plays no part in the match.
         foreach (var component in document.Components)
         {
            if (component.Id.Equals(id, StringComparison.OrdinalIgnoreCase) &&
                component.Designator.Equals(designator, StringComparison.OrdinalIgnoreCase))
            {
               return component;
            }
         }

         // The placeholder keeps the referenced Id, Designator and DesignItemId and gets an empty
         // description and value. No location argument is passed here, unlike in ReadComponent.
         return new ComponentDataModel(id, designator, string.Empty, string.Empty)
         {
            DesignItemId = designItemId,
            IsMissing = true
         };
      }

      /// <summary>
      /// Writes all pin references under one Pins element, each as a PinReference, which is the
      /// layout ReadTerminal expects.
      /// </summary>
      private void WritePinsReferences(XmlWriter writer, IEnumerable<IPinDataModel> pins)
      {
         writer.WriteElementsArray("Pins", pins, WritePinReference);
      }

      private void WritePinReference(XmlWriter xmlWriter, IPinDataModel pin)
      {
         xmlWriter.WriteElement("PinReference", () => WritePinReferenceContent(xmlWriter, pin));
      }

      /// <summary>
      /// Writes only Id and Designator, the two fields ReadPinByReference compares.
      /// </summary>
      private void WritePinReferenceContent(XmlWriter xmlWriter, IPinDataModel pin)
      {
         // A null pin still produces an empty PinReference element. On reading, its id and
         // designator stay null, a null argument never equals a pin's text, and the reference is
         // dropped.
         if (pin == null)
            return;

         xmlWriter.WriteElement("Id", pin.Id);
         xmlWriter.WriteElement("Designator", pin.Designator);
      }

      /// <summary>
      /// Looks up a referenced pin among the given component's pins. It returns null when there is
      /// nothing to search or when no pin matches on both Id and Designator, ignoring case.
      /// </summary>
      private IPinDataModel ReadPinByReference(XmlReader reader, IEnumerable<IPinDataModel> componentPins)
      {
         // Skip moves the reader past the whole PinReference element, which keeps the surrounding
         // array read in step even though nothing is parsed.
         if (componentPins == null)
         {
            reader.Skip();
            return null;
         }

         string id = null, designator = null;
         reader.ReadChildElements(() =>
         {
            switch (reader.LocalName)
            {
               case "Id":
                  id = reader.ReadElementContentAsString();
                  break;
               case "Designator":
                  designator = reader.ReadElementContentAsString();
                  break;
            }
         });

         // This is a linear search, and the first pin matching both fields wins.
         foreach (var pin in componentPins)
         {
            if (pin.Id.Equals(id, StringComparison.OrdinalIgnoreCase) &&
                pin.Designator.Equals(designator, StringComparison.OrdinalIgnoreCase))
            {
               return pin;
            }
         }

         return null;
      }

      /// <summary>
      /// Parses one pin. The element holding the description is named Descriptor here, not
      /// Description as on components.
      /// </summary>
      private PinDataModel ReadPin(XmlReader reader, PDNADocument document)
      {
         string id = null;
         string designator = null;
         string description = null;
         string netName = null;
         string name = null;
         int x = 0;
         int y = 0;

         reader.ReadChildElements(() =>
         {
            switch (reader.LocalName)
            {
               case "UniqueID":
                  id = reader.ReadElementContentAsString();
                  break;
               case "Descriptor":
                  description = reader.ReadElementContentAsString();
                  break;
               case "Designator":
                  designator = reader.ReadElementContentAsString();
                  break;
               case "Name":
                  name = reader.ReadElementContentAsString();
                  break;
               case "Net":
                  netName = reader.ReadElementContentAsString();
                  break;
               case "X":
                  x = reader.ReadElementContentAsInt();
                  break;
               case "Y":
                  y = reader.ReadElementContentAsInt();
                  break;
               default:
                  reader.Skip();
                  break;
            }
         });

         // The net is found by name in AvailableNetsMap. A missing Net element looks up the empty
         // string, and an unknown name leaves the pin with a null net instead of failing.
         if (!document.AvailableNetsMap.TryGetValue(netName ?? string.Empty, out INetDataModel net))
            net = null;

         // The location defaults to (0, 0) when X or Y is absent.
         return new PinDataModel(id, designator, net, description, new LocationDataModel(x, y))
         {
            Name = name
         };
      }

      /// <summary>
      /// Writes the three settings groups under one Settings element in the settings namespace.
      /// </summary>
      private void WriteSettings(XmlWriter writer, ISimulationSettings simulationSettings, IVisualisationSettings visualisationSettings, IAutoRecognitionSettings autoRecognitionSettings)
      {
         writer.WriteElement("Settings", PdnAnalyzerDataSettingsNameSpace, () => WriteSettingsContent(writer, simulationSettings, visualisationSettings, autoRecognitionSettings));
      }

      /// <summary>
      /// The groups are written in the order Visualisation, Simulation, AutoRecognition.
      /// ReadSettings dispatches by element name, so it accepts them in any order.
      /// </summary>
      private void WriteSettingsContent(XmlWriter writer, ISimulationSettings simulationSettings, IVisualisationSettings visualisationSettings, IAutoRecognitionSettings autoRecognitionSettings)
      {
         WriteVisualisation(writer, visualisationSettings);
         WriteSimulationSettings(writer, simulationSettings);
         WriteAutoRecognitionSettings(writer, autoRecognitionSettings);
      }

      private void WriteAutoRecognitionSettings(XmlWriter writer, IAutoRecognitionSettings autoRecognitionSettings)
      {
         writer.WriteElement("AutoRecognition", () => WriteAutoRecognitionSettingsContent(writer, autoRecognitionSettings));
      }

      private void WriteSimulationSettings(XmlWriter writer, ISimulationSettings simulationSettings)
      {
         writer.WriteElement("Simulation", () => WriteSimulationSettingsContent(writer, simulationSettings));
      }

      /// <summary>
      /// Flags are written as their ToString text. Each list goes through WriteElementsArray with a
      /// per-item writer that names the child element, for example NetNameMasks holding NetNameMask
      /// entries.
      /// </summary>
      private void WriteAutoRecognitionSettingsContent(XmlWriter writer, IAutoRecognitionSettings autoRecognitionSettings)
      {
         writer.WriteElement("UsePowerPort", autoRecognitionSettings.UsePowerPort.ToString());
         writer.WriteElement("UseSupplyNet", autoRecognitionSettings.UseSupplyNet.ToString());
         writer.WriteElement("UseNetName", autoRecognitionSettings.UseNetName.ToString());
         writer.WriteElementsArray("NetNameMasks", autoRecognitionSettings.NetNameMasks, WriteNetNameMask);
         writer.WriteElementsArray("ResistorDesignators", autoRecognitionSettings.ResistorDesignators, WriteResistorDesignator);
         writer.WriteElementsArray("DefaultConnectorsDesignators", autoRecognitionSettings.DefaultConnectorsDesignators, WriteDefaultConnectorsDesignator);
         writer.WriteElementsArray("Capacitors", autoRecognitionSettings.Capacitors, WriteCapacitor);
         writer.WriteElementsArray("InductorsDesignators", autoRecognitionSettings.InductorsDesignators, WriteInductorsDesignator);
         writer.WriteElementsArray("CustomSeriesDesignators", autoRecognitionSettings.CustomSeriesDesignators, WriteCustomSeriesDesignator);
         writer.WriteElementsArray("VRMKeywords", autoRecognitionSettings.VRMKeywords, WriteVRMKeyword);
      }

      /// <summary>
      /// The small writers below each emit one named text element per list item, and only the
      /// element name differs between them.
      /// </summary>
      private void WriteNetNameMask(XmlWriter writer, string pattern)
      {
         writer.WriteElement("NetNameMask", pattern);
      }

      private void WriteResistorDesignator(XmlWriter writer, string pattern)
      {
         writer.WriteElement("ResistorDesignator", pattern);
      }

      private void WriteDefaultConnectorsDesignator(XmlWriter writer, string pattern)
      {
         writer.WriteElement("DefaultConnectorsDesignator", pattern);
      }

      private void WriteCapacitor(XmlWriter writer, string pattern)
      {
         writer.WriteElement("Capacitor", pattern);
      }

      private void WriteInductorsDesignator(XmlWriter writer, string pattern)
      {
         writer.WriteElement("InductorsDesignator", pattern);
      }

      private void WriteCustomSeriesDesignator(XmlWriter writer, string pattern)
      {
         writer.WriteElement("CustomSeriesDesignator", pattern);
      }

      private void WriteVRMKeyword(XmlWriter writer, string pattern)
      {
         writer.WriteElement("VRMKeyword", pattern);
      }

      /// <summary>
      /// Writes simulation settings as flat child elements, and the enum value goes out as its name
      /// via ToString.
      /// </summary>
      private void WriteSimulationSettingsContent(XmlWriter writer, ISimulationSettings simulationSettings)
      {
         writer.WriteElement("SimulatorName", simulationSettings.SimulatorName);
         writer.WriteElement("ConductivitySource", simulationSettings.ConductivitySource.ToString());
         writer.WriteElement("CustomBaseConductivity", simulationSettings.CustomBaseConductivity);
         writer.WriteElement("CustomBaseTemperature", simulationSettings.CustomBaseTemperature);
         writer.WriteElement("WorkTemperature", simulationSettings.WorkTemperature);
         writer.WriteElement("TemperatureCompensation", simulationSettings.TemperatureCompensation);
         // The element is named ViaWallThickness while the property is ViaPlatingThickness.
         // ReadSimulation maps the same element name back, so the two must be renamed together.
         writer.WriteElement("ViaWallThickness", simulationSettings.ViaPlatingThickness);
         writer.WriteElement("Via1Size", simulationSettings.Via1Size);
         writer.WriteElement("Via1MaxCurrent", simulationSettings.Via1MaxCurrent);
         writer.WriteElement("Via2Size", simulationSettings.Via2Size);
         writer.WriteElement("Via2MaxCurrent", simulationSettings.Via2MaxCurrent);
         writer.WriteElement("ViaMaxCurrentDensity", simulationSettings.ViaMaxCurrentDensity);
         writer.WriteElement("EnableCurrentDensityNoiseFiltering", simulationSettings.EnableCurrentDensityNoiseFiltering);
         writer.WriteElement("InternalLayersMaxCurrentDensity", simulationSettings.InternalLayersMaxCurrentDensity);
         writer.WriteElement("SurfaceLayersMaxCurrentDensity", simulationSettings.SurfaceLayersMaxCurrentDensity);
         writer.WriteElement("SimulationMeshSize", simulationSettings.SimulationMeshSize);
         writer.WriteElement("UseSimulationMeshSize", simulationSettings.UseSimulationMeshSize);
         writer.WriteElement("SkipGround", simulationSettings.SkipGround);
      }

      private void WriteVisualisation(XmlWriter writer, IVisualisationSettings visualisationSettings)
      {
         writer.WriteElement("Visualisation", () => WriteVisualisationSettingsContent(writer, visualisationSettings));
      }

      /// <summary>
      /// Writes visualisation settings, with each enum-valued setting written by its name.
      /// </summary>
      private void WriteVisualisationSettingsContent(XmlWriter writer, IVisualisationSettings visualisationSettings)
      {
         writer.WriteElement("CurrentDensityUnits", visualisationSettings.CurrentDensityUnit.ToString());
         writer.WriteElement("VisualDisplayMode", visualisationSettings.VisualDisplayMode.ToString());
         writer.WriteElement("VisualOverlayMode", visualisationSettings.VisualOverlayMode.ToString());
         writer.WriteElement("VoltageHeatmapDisplayMode", visualisationSettings.VoltageHeatmapDisplayMode.ToString());
         writer.WriteElement("MeshKind", visualisationSettings.MeshKind.ToString());
         writer.WriteElement("XOffsetMils", visualisationSettings.XOffsetMils);
         writer.WriteElement("YOffsetMils", visualisationSettings.YOffsetMils);
         writer.WriteElement("CurrentDirectionArrowsType", visualisationSettings.CurrentDirectionArrowsType.ToString());
         writer.WriteElement("DrawEquipotentialLines", visualisationSettings.DrawEquipotentialLines);
         // Voltage scale type, manual min and max, and equipotential line points are written only
         // in Absolute heatmap mode. In every other mode those elements are absent from the file,
         // so a reader must tolerate their absence.
         if (visualisationSettings.VoltageHeatmapDisplayMode == VoltageHeatmapDisplayMode.Absolute)
         {
            writer.WriteElement("VoltageVisualScaleType", visualisationSettings.VoltageVisualScaleType.ToString());
            writer.WriteElement("VoltageManualScaleMinValue", visualisationSettings.VoltageManualScaleMinValue);
            writer.WriteElement("VoltageManualScaleMaxValue", visualisationSettings.VoltageManualScaleMaxValue);
            writer.WriteElementsArray("EquipotentialLinesPoints", visualisationSettings.EquipotentialLinesPoints, WriteDouble);
         }

         writer.WriteElement("MinimumInterlayerDistance", visualisationSettings.MinimumInterlayerDistance);
      }

      /// <summary>
      /// Reads the Settings element into fresh simulation and visualisation objects. Both replace
      /// the document's previous settings even when a group is missing from the XML.
      /// ReadAutoRecognition receives the document itself rather than a local object.
      /// </summary>
      private void ReadSettings(XmlReader reader, PDNADocument document)
      {
         var simulationSettings = new SimulationSettings();
         var visualisationSettings = new VisualisationSettings();
         reader.ReadChildElements(() =>
         {
            switch (reader.LocalName)
            {
               case "Visualisation":
                  ReadVisualisation(reader, visualisationSettings);
                  break;
               case "Simulation":
                  ReadSimulation(reader, simulationSettings);
                  break;
               case "AutoRecognition":
                  ReadAutoRecognition(reader, document);
                  break;
               default:
                  reader.Skip();
                  break;
            }
         });
         // These assignments run only after all children are read, so an exception while parsing
         // leaves the document's earlier simulation and visualisation settings in place.
         document.SimulationSettings = simulationSettings;
         document.VisualisationSettings = visualisationSettings;
      }

      /// <summary>
      /// Fills the given SimulationSettings from the Simulation element. Properties with no
      /// matching child keep whatever value the object already held.
      /// </summary>
      private void ReadSimulation(XmlReader reader, SimulationSettings simulationSettings)
      {
         reader.ReadChildElements(() =>
         {
            switch (reader.LocalName)
            {
               // Enum text is parsed by ParseEnumValue, the counterpart of the ToString used by
               // WriteSimulationSettingsContent.
               case "ConductivitySource":
                  simulationSettings.ConductivitySource = ParseEnumValue<ConductivitySourceType>(reader);
                  break;
               case "CustomBaseConductivity":
                  simulationSettings.CustomBaseConductivity = reader.ReadElementContentAsDouble();
                  break;
               case "CustomBaseTemperature":
                  simulationSettings.CustomBaseTemperature = reader.ReadElementContentAsDouble();
                  break;
               case "WorkTemperature":
                  simulationSettings.WorkTemperature = reader.ReadElementContentAsDouble();
                  break;
               case "TemperatureCompensation":
                  simulationSettings.TemperatureCompensation = reader.ReadElementContentAsDouble();
                  break;
               case "ViaWallThickness":
                  simulationSettings.ViaPlatingThickness = reader.ReadElementContentAsDouble();
                  break;
               case "Via1Size":
                  simulationSettings.Via1Size = reader.ReadElementContentAsDouble();
                  break;
               case "Via1MaxCurrent":
                  simulationSettings.Via1MaxCurrent = reader.ReadElementContentAsDouble();
                  break;
               case "Via2Size":
                  simulationSettings.Via2Size = reader.ReadElementContentAsDouble();
                  break;
               case "Via2MaxCurrent":
                  simulationSettings.Via2MaxCurrent = reader.ReadElementContentAsDouble();
                  break;
               case "ViaMaxCurrentDensity":
                  simulationSettings.ViaMaxCurrentDensity = reader.ReadElementContentAsDouble();
                  break;
               case "EnableCurrentDensityNoiseFiltering":
                  simulationSettings.EnableCurrentDensityNoiseFiltering = reader.ReadElementContentAsBoolean();
                  break;
               case "InternalLayersMaxCurrentDensity":
                  simulationSettings.InternalLayersMaxCurrentDensity = reader.ReadElementContentAsDouble();
                  break;
               case "SurfaceLayersMaxCurrentDensity":
                  simulationSettings.SurfaceLayersMaxCurrentDensity = reader.ReadElementContentAsDouble();
                  break;
               case "SimulationMeshSize":
                  simulationSettings.SimulationMeshSize = reader.ReadElementContentAsDouble();
                  break;
               case "UseSimulationMeshSize":
                  simulationSettings.UseSimulationMeshSize = reader.ReadElementContentAsBoolean();
                  break;
               case "SkipGround":
                  simulationSettings.SkipGround = reader.ReadElementContentAsBoolean();
                  break;
               // Unknown elements are skipped. This includes SimulatorName, which
               // WriteSimulationSettingsContent writes but this switch has no case for.
               default:
                  reader.Skip();
                  break;
            }
         });
      }

#endregion
   }
}
