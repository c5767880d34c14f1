/*
 * Reads and writes the XML form of a document's visualisation settings, auto-recognition lists and
 * voltage regulators. Each reader walks child elements by local name, so element order in the file
 * does not matter, every unknown element is skipped, and a repeated element overwrites the earlier
 * value. Regulators are written as VRMModelData elements whose type attribute names the concrete
 * model, and ReadVoltageRegulator dispatches on that same text to one of three builders. Each
 * builder fills a fresh model, turns stored network names and terminals back into objects through
 * the document, and falls back to the input terminal's component when no component element was
 * read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.Serialization;
using PDNAnalyzer.DataModel;
using PDNAnalyzer.DataModel.Objects;

namespace PDNAnalyzer.Serialization
{
	public partial class PDNADocumentXmlSerializer_V2_1 : IPDNADocumentSerializer
	{
		/// <summary>
		/// Copies each recognised child of the current element onto data. Nothing is reset first,
		/// so a property whose element is absent keeps whatever value data already held.
		/// </summary>
		private void ReadVisualisation(XmlReader reader, VisualisationSettings data)
		{
			XmlReaderExtensions.ReadChildElements(reader, delegate
			{
				// Every branch consumes its whole element, by a ReadElementContentAs call or by
				// Skip, before control returns to ReadChildElements.
				switch (reader.LocalName)
				{
					case "CurrentDensityUnits":
						// Enum-valued children go through ParseEnumValue, so an empty or
						// unrecognised name yields the enum's zero value instead of an error.
						data.CurrentDensityUnit = ParseEnumValue<CurrentDensityUnit>(reader);
						break;
					case "VisualDisplayMode":
						data.VisualDisplayMode = ParseEnumValue<VisualDisplayMode>(reader);
						break;
					case "VisualOverlayMode":
						data.VisualOverlayMode = ParseEnumValue<VisualOverlayMode>(reader);
						break;
					case "VoltageVisualScaleType":
						data.VoltageVisualScaleType = ParseEnumValue<VisualScaleType>(reader);
						break;
					case "VoltageManualScaleMinValue":
						// Read as an integer, so text such as "2.5" makes ReadElementContentAsInt
						// throw rather than round.
						data.VoltageManualScaleMinValue = reader.ReadElementContentAsInt();
						break;
					case "VoltageManualScaleMaxValue":
						data.VoltageManualScaleMaxValue = reader.ReadElementContentAsInt();
						break;
					case "MeshKind":
						data.MeshKind = ParseEnumValue<MeshKind>(reader);
						break;
					case "XOffsetMils":
						// Doubles follow XML Schema lexical rules, so the decimal separator is '.'
						// whatever the current culture is.
						data.XOffsetMils = reader.ReadElementContentAsDouble();
						break;
					case "YOffsetMils":
						data.YOffsetMils = reader.ReadElementContentAsDouble();
						break;
					case "CurrentDirectionArrowsType":
						data.CurrentDirectionArrowsType = ParseEnumValue<CurrentDirectionArrowsType>(reader);
						break;
					case "MinimumInterlayerDistance":
						data.MinimumInterlayerDistance = reader.ReadElementContentAsDouble();
						break;
					case "VoltageHeatmapDisplayMode":
						data.VoltageHeatmapDisplayMode = ParseEnumValue<VoltageHeatmapDisplayMode>(reader);
						break;
					case "DrawEquipotentialLines":
						// xs:boolean rules apply here: "true", "false", "1" and "0" are all
						// accepted.
						data.DrawEquipotentialLines = reader.ReadElementContentAsBoolean();
						break;
					case "EquipotentialLinesPoints":
						// ToArray materialises the values from ReadDoubleArray at once, so the
						// stored property is a finished array by the time the reader moves on.
						data.EquipotentialLinesPoints = ReadDoubleArray(reader).ToArray();
						break;
					default:
						// Skip moves past the unknown element together with all its children, so
						// the next callback starts at the following sibling.
						reader.Skip();
						break;
				}
			});
		}

		/// <summary>
		/// Reads the element's text as a member name of T with a case-sensitive Enum.TryParse,
		/// which also accepts numeric text: "2" gives the value 2. On a failed parse TryParse
		/// leaves result at default(T), so "Bogus" returns the zero value just as an empty element
		/// does. The bool that TryParse returns is ignored because both outcomes return result.
		/// </summary>
		private T ParseEnumValue<T>(XmlReader reader) where T : struct
		{
			// This call consumes the element, end tag included, so the reader is past it on every
			// path.
			string value = reader.ReadElementContentAsString();
			if (!string.IsNullOrEmpty(value))
			{
				Enum.TryParse(value, out T result);
				return result;
			}

			return default;
		}

		/// <summary>
		/// Replaces the document's auto-recognition settings with those in the current element
		/// rather than merging them. Every list is emptied before any child is read, so a list
		/// whose element is absent ends up empty, while the three Use flags keep their prior values
		/// when their elements are absent.
		/// </summary>
		private void ReadAutoRecognition(XmlReader reader, IPDNADocument document)
		{
			var autoRecognizer = document.AutoRecognitionSettings;
			// The lists are changed through the concrete AutoRecognitionSettings type. A null
			// value or any other implementation fails this pattern match and throws.
			if (!(autoRecognizer is AutoRecognitionSettings autoRecognitionSettings))
			{
				throw new ArgumentNullException();
			}
			// Clearing first means that loading twice into the same document does not pile up
			// entries.
			autoRecognitionSettings.NetNameMasks.Clear();
			autoRecognitionSettings.ResistorDesignators.Clear();
			autoRecognitionSettings.DefaultConnectorsDesignators.Clear();
			autoRecognitionSettings.Capacitors.Clear();
			autoRecognitionSettings.InductorsDesignators.Clear();
			autoRecognitionSettings.CustomSeriesDesignators.Clear();
			autoRecognitionSettings.VRMKeywords.Clear();
			XmlReaderExtensions.ReadChildElements(reader, delegate
			{
				string localName = reader.LocalName;
				switch (localName)
				{
					case "UsePowerPort":
						// bool.Parse accepts "true" or "false" in any letter case, with
						// surrounding whitespace. It throws FormatException for "1" or "0", which
						// ReadElementContentAsBoolean elsewhere in this class would accept.
						autoRecognitionSettings.UsePowerPort = bool.Parse(reader.ReadElementContentAsString());
						break;
					case "UseSupplyNet":
						autoRecognitionSettings.UseSupplyNet = bool.Parse(reader.ReadElementContentAsString());
						break;
					case "UseNetName":
						autoRecognitionSettings.UseNetName = bool.Parse(reader.ReadElementContentAsString());
						break;
					case "NetNameMasks":
					{
						// The same pattern repeats for each list below: ReadElementsArray yields
						// the text of each named child, and each value is added to the collection
						// cleared above.
						foreach (var item in XmlReaderExtensions.ReadElementsArray(reader, "NetNameMask", (System.Xml.XmlReader xmlReader) => reader.ReadElementContentAsString()))
						{
							autoRecognitionSettings.NetNameMasks.Add(item);
						}

						break;
					}
					case "ResistorDesignators":
					{
						foreach (var item in XmlReaderExtensions.ReadElementsArray(reader, "ResistorDesignator", (System.Xml.XmlReader xmlReader) => reader.ReadElementContentAsString()))
						{
							autoRecognitionSettings.ResistorDesignators.Add(item);
						}

						break;
					}
					case "DefaultConnectorsDesignators":
					{
						foreach (var item in XmlReaderExtensions.ReadElementsArray(reader, "DefaultConnectorsDesignator", (System.Xml.XmlReader xmlReader) => reader.ReadElementContentAsString()))
						{
							autoRecognitionSettings.DefaultConnectorsDesignators.Add(item);
						}

						break;
					}
					case "Capacitors":
					{
						foreach (var item in XmlReaderExtensions.ReadElementsArray(reader, "Capacitor", (System.Xml.XmlReader xmlReader) => reader.ReadElementContentAsString()))
						{
							autoRecognitionSettings.Capacitors.Add(item);
						}

						break;
					}
					case "InductorsDesignators":
					{
						foreach (var item in XmlReaderExtensions.ReadElementsArray(reader, "InductorsDesignator", (System.Xml.XmlReader xmlReader) => reader.ReadElementContentAsString()))
						{
							autoRecognitionSettings.InductorsDesignators.Add(item);
						}

						break;
					}
					case "CustomSeriesDesignators":
					{
						foreach (var item in XmlReaderExtensions.ReadElementsArray(reader, "CustomSeriesDesignator", (System.Xml.XmlReader xmlReader) => reader.ReadElementContentAsString()))
						{
							autoRecognitionSettings.CustomSeriesDesignators.Add(item);
						}

						break;
					}
					case "VRMKeywords":
					{
						foreach (var item in XmlReaderExtensions.ReadElementsArray(reader, "VRMKeyword", (System.Xml.XmlReader xmlReader) => reader.ReadElementContentAsString()))
						{
							autoRecognitionSettings.VRMKeywords.Add(item);
						}

						break;
					}
					default:
						reader.Skip();
						break;
				}
			});
		}

		/// <summary>
		/// Wraps all regulators in one VoltageRegulators element and writes each one through
		/// WriteVoltageRegulator. ReadVoltageRegulators reads these VRMModelData items back.
		/// </summary>
		private void WriteVoltageRegulators(XmlWriter writer, IEnumerable<IVoltageRegulatorDataModel> voltageRegulators)
		{
			XmlWriterExtensions.WriteElementsArray(writer, "VoltageRegulators", voltageRegulators, WriteVoltageRegulator);
		}

		/// <summary>
		/// Picks the content writer from DeviceType. The as cast gives the delegate argument a
		/// static type, and that type decides at compile time which WriteVrmContent overload runs.
		/// A DeviceType outside these three cases writes nothing for that regulator.
		/// </summary>
		private void WriteVoltageRegulator(XmlWriter writer, IVoltageRegulatorDataModel voltageRegulator)
		{
			var deviceType = voltageRegulator.DeviceType;
			switch (deviceType)
			{
				case DeviceType.LinearVoltageRegulator:
					XmlWriterExtensions.WriteElement(writer, "VRMModelData", delegate
					{
						WriteVrmContent(writer, voltageRegulator as LinearVoltageRegulatorDataModel);
					});
					break;
				case DeviceType.SMPSVoltageRegulator:
					XmlWriterExtensions.WriteElement(writer, "VRMModelData", delegate
					{
						WriteVrmContent(writer, voltageRegulator as SwitchedModeVoltageRegulatorDataModel);
					});
					break;
				case DeviceType.SMPSSenseVoltageRegulator:
					XmlWriterExtensions.WriteElement(writer, "VRMModelData", delegate
					{
						WriteVrmContent(writer, voltageRegulator as SwitchedModeSenseVoltageRegulatorDataModel);
					});
					break;
			}
		}

		/// <summary>
		/// The type attribute comes first because XmlWriter accepts attributes only before any
		/// child content. The shared switched-mode fields follow, then the two sense terminals. The
		/// type text matches a case in ReadVoltageRegulator, which is how the element is read back
		/// as this model.
		/// </summary>
		private void WriteVrmContent(XmlWriter writer, SwitchedModeSenseVoltageRegulatorDataModel voltageRegulator)
		{
			writer.WriteAttributeString("type", SchemaInstanceNs, "SwitchedModeSenseVoltageRegulatorDataModel");
			WriteSwitchedModeVoltageRegulatorBaseDataModel(writer, voltageRegulator);
			XmlWriterExtensions.WriteElement(writer, "SenseMinusTerminal", delegate
			{
				WriteTerminal(writer, voltageRegulator.SenseMinusTerminal);
			});
			XmlWriterExtensions.WriteElement(writer, "SensePlusTerminal", delegate
			{
				WriteTerminal(writer, voltageRegulator.SensePlusTerminal);
			});
		}

		/// <summary>
		/// Same as the sense variant but without the sense terminals. The differing type attribute
		/// is all that tells the reader which model to build.
		/// </summary>
		private void WriteVrmContent(XmlWriter writer, SwitchedModeVoltageRegulatorDataModel voltageRegulator)
		{
			writer.WriteAttributeString("type", SchemaInstanceNs, "SwitchedModeVoltageRegulatorDataModel");
			WriteSwitchedModeVoltageRegulatorBaseDataModel(writer, voltageRegulator);
		}

		/// <summary>
		/// Writes a type attribute, id, four power terminals, both network names, the component
		/// reference, Voltage and Resistance. Both networks are dereferenced for their Name, so
		/// each must be non-null when this runs.
		/// </summary>
		private void WriteSwitchedModeVoltageRegulatorDataModel(XmlWriter writer, SwitchedModeVoltageRegulatorDataModel voltageRegulator)
		{
			writer.WriteAttributeString("type", SchemaInstanceNs, "SwitchedModeVoltageRegulatorData");
			XmlWriterExtensions.WriteElement(writer, "Id", voltageRegulator.Id);
			XmlWriterExtensions.WriteElement(writer, "InPlusTerminal", delegate
			{
				WriteTerminal(writer, voltageRegulator.InPlusTerminal);
			});
			XmlWriterExtensions.WriteElement(writer, "OutPlusTerminal", delegate
			{
				WriteTerminal(writer, voltageRegulator.OutPlusTerminal);
			});
			XmlWriterExtensions.WriteElement(writer, "InMinusTerminal", delegate
			{
				WriteTerminal(writer, voltageRegulator.InMinusTerminal);
			});
			XmlWriterExtensions.WriteElement(writer, "OutMinusTerminal", delegate
			{
				WriteTerminal(writer, voltageRegulator.OutMinusTerminal);
			});
			XmlWriterExtensions.WriteElement(writer, "InNetwork", voltageRegulator.InNetwork.Name);
			XmlWriterExtensions.WriteElement(writer, "OutNetwork", voltageRegulator.OutNetwork.Name);
			WriteComponentReference(writer, voltageRegulator.Component);
			XmlWriterExtensions.WriteElement(writer, "Voltage", voltageRegulator.Voltage);
			XmlWriterExtensions.WriteElement(writer, "Resistance", voltageRegulator.Resistance);
		}

		/// <summary>
		/// Same layout as WriteSwitchedModeVoltageRegulatorDataModel, with the two sense terminals
		/// added after the output terminals.
		/// </summary>
		private void WriteSwitchedModeSenseVoltageRegulatorDataModel(XmlWriter writer, SwitchedModeSenseVoltageRegulatorDataModel voltageRegulator)
		{
			writer.WriteAttributeString("type", SchemaInstanceNs, "SwitchedModeSenseVoltageRegulatorData");
			XmlWriterExtensions.WriteElement(writer, "Id", voltageRegulator.Id);
			XmlWriterExtensions.WriteElement(writer, "InPlusTerminal", delegate
			{
				WriteTerminal(writer, voltageRegulator.InPlusTerminal);
			});
			XmlWriterExtensions.WriteElement(writer, "OutPlusTerminal", delegate
			{
				WriteTerminal(writer, voltageRegulator.OutPlusTerminal);
			});
			XmlWriterExtensions.WriteElement(writer, "InMinusTerminal", delegate
			{
				WriteTerminal(writer, voltageRegulator.InMinusTerminal);
			});
			XmlWriterExtensions.WriteElement(writer, "OutMinusTerminal", delegate
			{
				WriteTerminal(writer, voltageRegulator.OutMinusTerminal);
			});
			XmlWriterExtensions.WriteElement(writer, "SensePlusTerminal", delegate
			{
				WriteTerminal(writer, voltageRegulator.SensePlusTerminal);
			});
			XmlWriterExtensions.WriteElement(writer, "SenseMinusTerminal", delegate
			{
				WriteTerminal(writer, voltageRegulator.SenseMinusTerminal);
			});
			XmlWriterExtensions.WriteElement(writer, "InNetwork", voltageRegulator.InNetwork.Name);
			XmlWriterExtensions.WriteElement(writer, "OutNetwork", voltageRegulator.OutNetwork.Name);
			WriteComponentReference(writer, voltageRegulator.Component);
			XmlWriterExtensions.WriteElement(writer, "Voltage", voltageRegulator.Voltage);
			XmlWriterExtensions.WriteElement(writer, "Resistance", voltageRegulator.Resistance);
		}

		/// <summary>
		/// After its type attribute, writes the input, output and reference terminals, the two
		/// network names, the component reference, then Voltage, Resistance and QuiescentCurrent.
		/// </summary>
		private void WriteLinearVoltageRegulatorDataModel(XmlWriter writer, LinearVoltageRegulatorDataModel voltageRegulator)
		{
			writer.WriteAttributeString("type", SchemaInstanceNs, "LinearVoltageRegulatorData");
			XmlWriterExtensions.WriteElement(writer, "Id", voltageRegulator.Id);
			XmlWriterExtensions.WriteElement(writer, "InTerminal", delegate
			{
				WriteTerminal(writer, voltageRegulator.InTerminal);
			});
			XmlWriterExtensions.WriteElement(writer, "OutTerminal", delegate
			{
				WriteTerminal(writer, voltageRegulator.OutTerminal);
			});
			XmlWriterExtensions.WriteElement(writer, "RefTerminal", delegate
			{
				WriteTerminal(writer, voltageRegulator.RefTerminal);
			});
			XmlWriterExtensions.WriteElement(writer, "InNetwork", voltageRegulator.InNetwork.Name);
			XmlWriterExtensions.WriteElement(writer, "OutNetwork", voltageRegulator.OutNetwork.Name);
			WriteComponentReference(writer, voltageRegulator.Component);
			XmlWriterExtensions.WriteElement(writer, "Voltage", voltageRegulator.Voltage);
			XmlWriterExtensions.WriteElement(writer, "Resistance", voltageRegulator.Resistance);
			XmlWriterExtensions.WriteElement(writer, "QuiescentCurrent", voltageRegulator.QuiescentCurrent);
		}

		/// <summary>
		/// Writes the fields shared by both switched-mode kinds into the element the caller has
		/// already opened, after the caller has written the type attribute. The element names here,
		/// such as EfficiencyParameter and ResistanceParameter, are the ones the switched-mode
		/// readers switch on.
		/// </summary>
		private void WriteSwitchedModeVoltageRegulatorBaseDataModel(XmlWriter writer, SwitchedModeVoltageRegulatorBaseDataModel voltageRegulator)
		{
			XmlWriterExtensions.WriteElement(writer, "Id", voltageRegulator.Id);
			XmlWriterExtensions.WriteElement(writer, "EnableEfficiency", voltageRegulator.EnableEfficiency);
			XmlWriterExtensions.WriteElement(writer, "EfficiencyParameter", voltageRegulator.Efficiency);
			XmlWriterExtensions.WriteElement(writer, "FixedCurrentParameter", voltageRegulator.FixedCurrent);
			XmlWriterExtensions.WriteElement(writer, "InPlusTerminal", delegate
			{
				WriteTerminal(writer, voltageRegulator.InPlusTerminal);
			});
			XmlWriterExtensions.WriteElement(writer, "InMinusTerminal", delegate
			{
				WriteTerminal(writer, voltageRegulator.InMinusTerminal);
			});
			XmlWriterExtensions.WriteElement(writer, "OutPlusTerminal", delegate
			{
				WriteTerminal(writer, voltageRegulator.OutPlusTerminal);
			});
			XmlWriterExtensions.WriteElement(writer, "OutMinusTerminal", delegate
			{
				WriteTerminal(writer, voltageRegulator.OutMinusTerminal);
			});
			// InNetwork is required because its Name is read unconditionally. OutNetwork is
			// optional, and its element is left out when it is null, so on reading the new model
			// keeps its initial OutNetwork.
			XmlWriterExtensions.WriteElement(writer, "InNetwork", voltageRegulator.InNetwork.Name);
			if (voltageRegulator.OutNetwork != null)
			{
				XmlWriterExtensions.WriteElement(writer, "OutNetwork", voltageRegulator.OutNetwork.Name);
			}

			XmlWriterExtensions.WriteElement(writer, "MaxCurrentCriteria", voltageRegulator.MaxCurrentCriteria);
			XmlWriterExtensions.WriteElement(writer, "MaxGndPinsCurrentCriteria", voltageRegulator.MaxGndPinsCurrentCriteria);
			XmlWriterExtensions.WriteElement(writer, "MaxPowerPinsCurrentCriteria", voltageRegulator.MaxPowerPinsCurrentCriteria);
			XmlWriterExtensions.WriteElement(writer, "ResistanceParameter", voltageRegulator.Resistance);
			XmlWriterExtensions.WriteElement(writer, "VoltageParameter", voltageRegulator.Voltage);
			WriteComponentReference(writer, voltageRegulator.Component);
		}

		/// <summary>
		/// Writes a linear regulator: type attribute, id, the three terminals, the networks, the
		/// criteria, the parameters and the component reference. The terminal order differs from
		/// the reader's switch, which is harmless because reading matches by name.
		/// </summary>
		private void WriteVrmContent(XmlWriter writer, LinearVoltageRegulatorDataModel voltageRegulator)
		{
			writer.WriteAttributeString("type", SchemaInstanceNs, "LinearVoltageRegulatorDataModel");
			XmlWriterExtensions.WriteElement(writer, "Id", voltageRegulator.Id);
			XmlWriterExtensions.WriteElement(writer, "OutTerminal", delegate
			{
				WriteTerminal(writer, voltageRegulator.OutTerminal);
			});
			XmlWriterExtensions.WriteElement(writer, "InTerminal", delegate
			{
				WriteTerminal(writer, voltageRegulator.InTerminal);
			});
			XmlWriterExtensions.WriteElement(writer, "RefTerminal", delegate
			{
				WriteTerminal(writer, voltageRegulator.RefTerminal);
			});
			XmlWriterExtensions.WriteElement(writer, "InNetwork", voltageRegulator.InNetwork.Name);
			// OutNetwork is optional here, exactly as in the switched-mode base writer.
			if (voltageRegulator.OutNetwork != null)
			{
				XmlWriterExtensions.WriteElement(writer, "OutNetwork", voltageRegulator.OutNetwork.Name);
			}

			XmlWriterExtensions.WriteElement(writer, "MaxCurrentCriteria", voltageRegulator.MaxCurrentCriteria);
			XmlWriterExtensions.WriteElement(writer, "MaxGndPinsCurrentCriteria", voltageRegulator.MaxGndPinsCurrentCriteria);
			XmlWriterExtensions.WriteElement(writer, "MaxPowerPinsCurrentCriteria", voltageRegulator.MaxPowerPinsCurrentCriteria);
			XmlWriterExtensions.WriteElement(writer, "MaxPowerDissipationCriteria", voltageRegulator.MaxPowerDissipationCriteria);
			// QuiescentCurrentParameter and MaxPowerDissipationCriteria are the linear-only
			// values, and ReadLinearVrmModelData reads them under these same names.
			XmlWriterExtensions.WriteElement(writer, "QuiescentCurrentParameter", voltageRegulator.QuiescentCurrent);
			XmlWriterExtensions.WriteElement(writer, "ResistanceParameter", voltageRegulator.Resistance);
			XmlWriterExtensions.WriteElement(writer, "VoltageParameter", voltageRegulator.Voltage);
			WriteComponentReference(writer, voltageRegulator.Component);
		}

		/// <summary>
		/// Appends one regulator per VRMModelData item to the document's list without clearing it
		/// first. Each item is parsed by ReadVoltageRegulator against the same document.
		/// </summary>
		private void ReadVoltageRegulators(XmlReader reader, PDNADocument document)
		{
			foreach (var item in XmlReaderExtensions.ReadElementsArray(reader, "VRMModelData", (System.Xml.XmlReader xmlReader) => ReadVoltageRegulator(xmlReader, document)))
			{
				document.VoltageRegulators.Add(item);
			}
		}

		/// <summary>
		/// Chooses the model class from the element's type attribute, whose text must match what
		/// WriteVrmContent wrote. For example, "LinearVoltageRegulatorDataModel" goes to
		/// ReadLinearVrmModelData. Any other value, including null, falls to default.
		/// </summary>
		private IVoltageRegulatorDataModel ReadVoltageRegulator(XmlReader reader, PDNADocument document)
		{
			var typeName = XmlReaderExtensions.ReadOptionalTypeAttribute(reader);
			switch (typeName)
			{
				case "LinearVoltageRegulatorDataModel":
					return ReadLinearVrmModelData(reader, document);
				case "SwitchedModeVoltageRegulatorDataModel":
					return ReadSwitchedModeVrmModelData(reader, document);
				case "SwitchedModeSenseVoltageRegulatorDataModel":
					return ReadSwitchedModeSenseVrmModelData(reader, document);
				default:
					// Skip consumes the whole unrecognised element, so the caller's loop continues
					// at the next sibling, and null is returned in place of a model.
					reader.Skip();
					return null;
			}
		}

		/// <summary>
		/// Builds a sense regulator from its children, using the names written by the sense
		/// WriteVrmContent and the shared base writer. Children absent from the file leave the new
		/// model's initial values in place.
		/// </summary>
		private SwitchedModeSenseVoltageRegulatorDataModel ReadSwitchedModeSenseVrmModelData(XmlReader reader, PDNADocument document)
		{
			SwitchedModeSenseVoltageRegulatorDataModel voltageRegulator = new SwitchedModeSenseVoltageRegulatorDataModel();
			XmlReaderExtensions.ReadChildElements(reader, delegate
			{
				switch (reader.LocalName)
				{
					case "Id":
						voltageRegulator.Id = reader.ReadElementContentAsString();
						break;
					case "InNetwork":
						{
							string inNetworkName = reader.ReadElementContentAsString();
							// The stored network name is turned back into a network object through
							// GetNetworkDataModel with the document.
							voltageRegulator.InNetwork = GetNetworkDataModel(document, inNetworkName);
							break;
						}
					case "MaxCurrentCriteria":
						voltageRegulator.MaxCurrentCriteria = reader.ReadElementContentAsDouble();
						break;
					case "MaxGndPinsCurrentCriteria":
						voltageRegulator.MaxGndPinsCurrentCriteria = reader.ReadElementContentAsDouble();
						break;
					case "MaxPowerPinsCurrentCriteria":
						voltageRegulator.MaxPowerPinsCurrentCriteria = reader.ReadElementContentAsDouble();
						break;
					case "OutNetwork":
						{
							string outNetworkName = reader.ReadElementContentAsString();
							voltageRegulator.OutNetwork = GetNetworkDataModel(document, outNetworkName);
							break;
						}
					case "ResistanceParameter":
						voltageRegulator.Resistance = reader.ReadElementContentAsDouble();
						break;
					case "VoltageParameter":
						voltageRegulator.Voltage = reader.ReadElementContentAsDouble();
						break;
					case "EfficiencyParameter":
						voltageRegulator.Efficiency = reader.ReadElementContentAsDouble();
						break;
					case "EnableEfficiency":
						// EnableEfficiency uses xs:boolean rules, so "1" and "true" both enable
						// it.
						voltageRegulator.EnableEfficiency = reader.ReadElementContentAsBoolean();
						break;
					case "FixedCurrentParameter":
						voltageRegulator.FixedCurrent = reader.ReadElementContentAsDouble();
						break;
					case "InMinusTerminal":
						voltageRegulator.InMinusTerminal = ReadTerminal(reader, document);
						break;
					case "InPlusTerminal":
						voltageRegulator.InPlusTerminal = ReadTerminal(reader, document);
						break;
					case "Component":
						// Switched-mode regulators take their component from a Component element,
						// resolved by ReadOrGetExistingComponents with the document.
						voltageRegulator.Component = ReadOrGetExistingComponents(reader, document);
						break;
					case "OutMinusTerminal":
						voltageRegulator.OutMinusTerminal = ReadTerminal(reader, document);
						break;
					case "OutPlusTerminal":
						voltageRegulator.OutPlusTerminal = ReadTerminal(reader, document);
						break;
					case "SenseMinusTerminal":
						voltageRegulator.SenseMinusTerminal = ReadTerminal(reader, document);
						break;
					case "SensePlusTerminal":
						voltageRegulator.SensePlusTerminal = ReadTerminal(reader, document);
						break;
					default:
						reader.Skip();
						break;
				}
			});
			// This runs after every child has been read, so it works whichever of Component and
			// InPlusTerminal came first. Without a Component element the regulator takes its
			// InPlusTerminal's component, and if InPlusTerminal was not read either, the
			// null-conditional leaves Component null.
			if (voltageRegulator.Component == null)
			{
				var group = voltageRegulator.InPlusTerminal?.Component;
				voltageRegulator.Component = group;
			}

			return voltageRegulator;
		}

		/// <summary>
		/// Same reading scheme as the sense variant but without sense terminals, so
		/// SenseMinusTerminal or SensePlusTerminal children reach default and are skipped.
		/// </summary>
		private SwitchedModeVoltageRegulatorDataModel ReadSwitchedModeVrmModelData(XmlReader reader, PDNADocument document)
		{
			SwitchedModeVoltageRegulatorDataModel voltageRegulator = new SwitchedModeVoltageRegulatorDataModel();
			XmlReaderExtensions.ReadChildElements(reader, delegate
			{
				switch (reader.LocalName)
				{
					case "Id":
						voltageRegulator.Id = reader.ReadElementContentAsString();
						break;
					case "InNetwork":
						{
							string inNetworkName = reader.ReadElementContentAsString();
							voltageRegulator.InNetwork = GetNetworkDataModel(document, inNetworkName);
							break;
						}
					case "MaxCurrentCriteria":
						voltageRegulator.MaxCurrentCriteria = reader.ReadElementContentAsDouble();
						break;
					case "MaxGndPinsCurrentCriteria":
						voltageRegulator.MaxGndPinsCurrentCriteria = reader.ReadElementContentAsDouble();
						break;
					case "MaxPowerPinsCurrentCriteria":
						voltageRegulator.MaxPowerPinsCurrentCriteria = reader.ReadElementContentAsDouble();
						break;
					case "OutNetwork":
						{
							string outNetworkName = reader.ReadElementContentAsString();
							voltageRegulator.OutNetwork = GetNetworkDataModel(document, outNetworkName);
							break;
						}
					case "ResistanceParameter":
						voltageRegulator.Resistance = reader.ReadElementContentAsDouble();
						break;
					case "VoltageParameter":
						voltageRegulator.Voltage = reader.ReadElementContentAsDouble();
						break;
					case "EfficiencyParameter":
						voltageRegulator.Efficiency = reader.ReadElementContentAsDouble();
						break;
					case "EnableEfficiency":
						voltageRegulator.EnableEfficiency = reader.ReadElementContentAsBoolean();
						break;
					case "FixedCurrentParameter":
						voltageRegulator.FixedCurrent = reader.ReadElementContentAsDouble();
						break;
					case "InMinusTerminal":
						voltageRegulator.InMinusTerminal = ReadTerminal(reader, document);
						break;
					case "InPlusTerminal":
						voltageRegulator.InPlusTerminal = ReadTerminal(reader, document);
						break;
					case "Component":
						voltageRegulator.Component = ReadOrGetExistingComponents(reader, document);
						break;
					case "OutMinusTerminal":
						voltageRegulator.OutMinusTerminal = ReadTerminal(reader, document);
						break;
					case "OutPlusTerminal":
						voltageRegulator.OutPlusTerminal = ReadTerminal(reader, document);
						break;
					default:
						reader.Skip();
						break;
				}
			});
			// Same fallback as the sense reader: the InPlusTerminal's component when no Component
			// element was read.
			if (voltageRegulator.Component == null)
			{
				var group = voltageRegulator.InPlusTerminal?.Component;
				voltageRegulator.Component = group;
			}

			return voltageRegulator;
		}

		/// <summary>
		/// Builds a linear regulator. Unlike the switched-mode readers, this one takes its
		/// component from a ComponentReference element through ReadComponentByReference, and a
		/// Component element here would be skipped.
		/// </summary>
		private LinearVoltageRegulatorDataModel ReadLinearVrmModelData(XmlReader reader, PDNADocument document)
		{
			LinearVoltageRegulatorDataModel voltageRegulator = new LinearVoltageRegulatorDataModel();
			XmlReaderExtensions.ReadChildElements(reader, delegate
			{
				switch (reader.LocalName)
				{
					case "Id":
						voltageRegulator.Id = reader.ReadElementContentAsString();
						break;
					case "InNetwork":
						{
							string inNetworkName = reader.ReadElementContentAsString();
							voltageRegulator.InNetwork = GetNetworkDataModel(document, inNetworkName);
							break;
						}
					case "OutNetwork":
						{
							string outNetworkName = reader.ReadElementContentAsString();
							voltageRegulator.OutNetwork = GetNetworkDataModel(document, outNetworkName);
							break;
						}
					case "InTerminal":
						voltageRegulator.InTerminal = ReadTerminal(reader, document);
						break;
					case "ComponentReference":
						voltageRegulator.Component = ReadComponentByReference(reader, document);
						break;
					case "RefTerminal":
						voltageRegulator.RefTerminal = ReadTerminal(reader, document);
						break;
					case "OutTerminal":
						voltageRegulator.OutTerminal = ReadTerminal(reader, document);
						break;
					case "MaxCurrentCriteria":
						voltageRegulator.MaxCurrentCriteria = reader.ReadElementContentAsDouble();
						break;
					case "MaxGndPinsCurrentCriteria":
						voltageRegulator.MaxGndPinsCurrentCriteria = reader.ReadElementContentAsDouble();
						break;
					case "MaxPowerPinsCurrentCriteria":
						voltageRegulator.MaxPowerPinsCurrentCriteria = reader.ReadElementContentAsDouble();
						break;
					case "ResistanceParameter":
						voltageRegulator.Resistance = reader.ReadElementContentAsDouble();
						break;
					case "VoltageParameter":
						voltageRegulator.Voltage = reader.ReadElementContentAsDouble();
						break;
					case "MaxPowerDissipationCriteria":
						voltageRegulator.MaxPowerDissipationCriteria = reader.ReadElementContentAsDouble();
						break;
					case "QuiescentCurrentParameter":
						voltageRegulator.QuiescentCurrent = reader.ReadElementContentAsDouble();
						break;
					default:
						reader.Skip();
						break;
				}
			});
			// The fallback uses InTerminal, the linear model's single input terminal. A null
			// InTerminal leaves Component null.
			if (voltageRegulator.Component == null)
			{
				var group = voltageRegulator.InTerminal?.Component;
				voltageRegulator.Component = group;
			}

			return voltageRegulator;
		}
	}
}
