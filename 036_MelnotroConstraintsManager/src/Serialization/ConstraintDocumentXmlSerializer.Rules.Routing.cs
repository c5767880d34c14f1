/*
 * Registers an XML writer and a matching reader for each of eight routing rule types, so that rule
 * data can be turned into elements and attributes and rebuilt from them. Each writer casts the
 * incoming IRuleData to its concrete type and emits attributes: enum names through ToString,
 * numbers with the invariant culture, and lengths through ToInvariantAsIsString. Each reader
 * builds a fresh data object, reads any attributes on the rule element itself, then walks its
 * child elements. It fills fields from "Data" or per-layer elements, hands "ScopeParts" to
 * ReadScopePart and skips unknown elements. The lookups by RuleType only find these handlers after
 * RegisterRoutingRules has run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Compression;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions.PredefinedValues;
using Melnotro.ConstraintsManager.DataModel;
using Melnotro.ConstraintsManager.Implementation;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.Rules.Routing;
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Commands.ViewModels;

#nullable enable
namespace Melnotro.ConstraintsManager.Serialization
{
	public partial class ConstraintDocumentXmlSerializer
	{
        /// <summary>
        /// Each RuleType gets a writer and a reader that must agree on element and attribute names;
        /// renaming one side without the other makes the reader fall back to defaults or skip the
        /// element.
        /// </summary>
        private void RegisterRoutingRules()
		{
			// The cast throws InvalidCastException if a different IRuleData type is registered
			// under Topology.
			this.RegisterRuleWriter(RuleType.Topology, delegate (XmlWriter writer, IRuleData data)
			{
				RoutingTopologyData ruleData = (RoutingTopologyData)data;
				writer.WriteStartElement("Data");
				writer.WriteAttributeString("Topology", ruleData.Topology.ToString());
				writer.WriteEndElement();
			});
			this.RegisterRuleReader(RuleType.Topology, delegate (XmlReader reader)
			{
				RoutingTopologyData ruleData = new RoutingTopologyData();
				// Children are handled by local name: "Data" fills the fields, "ScopeParts" is
				// delegated, and any other element is skipped whole, so unknown content does not
				// stop the load.
				reader.ReadChildElements(delegate
				{
					if (reader.LocalName == "Data")
					{
						// The enum is stored by its name, so renaming a RoutingTopologyType member
						// breaks old files; an unknown or wrongly cased name makes Enum.Parse
						// throw, while a missing attribute passes Shortest as the fallback
						// argument.
						ruleData.Topology = reader.ReadOptionalAttribute("Topology", (string x) => (RoutingTopologyType)Enum.Parse(typeof(RoutingTopologyType), x), RoutingTopologyType.Shortest);
						// The Data element written above carries only attributes and no children,
						// so one Read moves past it to the next sibling.
						reader.Read();
						return;
					}
					if (reader.LocalName == "ScopeParts")
					{
						ConstraintDocumentXmlSerializer.ReadScopePart(reader, ruleData);
						return;
					}
					// Skip consumes the whole unrecognised element including its subtree, which
					// keeps the reader in step for the next child.
					reader.Skip();
				});
				return ruleData;
			});
			this.RegisterRuleWriter(RuleType.Priority, delegate (XmlWriter writer, IRuleData data)
			{
				RoutingPriorityData ruleData = (RoutingPriorityData)data;
				writer.WriteStartElement("Data");
				// Formatting with the invariant culture pairs with int.Parse below, so a value
				// like -5 round-trips the same under any UI culture.
				writer.WriteAttributeString("Priority", ruleData.Priority.ToString(CultureInfo.InvariantCulture));
				writer.WriteEndElement();
			});
			this.RegisterRuleReader(RuleType.Priority, delegate (XmlReader reader)
			{
				RoutingPriorityData ruleData = new RoutingPriorityData();
				reader.ReadChildElements(delegate
				{
					if (reader.LocalName == "Data")
					{
						ruleData.Priority = reader.ReadOptionalAttribute("Priority", (string x) => int.Parse(x, CultureInfo.InvariantCulture));
						reader.Read();
						return;
					}
					if (reader.LocalName == "ScopeParts")
					{
						ConstraintDocumentXmlSerializer.ReadScopePart(reader, ruleData);
						return;
					}
					reader.Skip();
				});
				return ruleData;
			});
			// Unlike the other rules, layers are written as repeated "Layer" elements with no
			// "Data" wrapper; an empty RoutingLayers list writes no children at all.
			this.RegisterRuleWriter(RuleType.RoutingLayers, delegate (XmlWriter writer, IRuleData data)
			{
				foreach (RoutingByLayerData routingByLayerData in ((RoutingLayersData)data).RoutingLayers)
				{
					writer.WriteStartElement("Layer");
					writer.WriteAttributeString("Identity", routingByLayerData.Identity.ToString(CultureInfo.InvariantCulture));
					writer.WriteAttributeString("IsEnabled", routingByLayerData.IsEnabled.ToString());
					// A null Name is written as an empty attribute; the culture argument has no
					// effect on a string.
					writer.WriteAttributeString("Name", (routingByLayerData.Name ?? string.Empty).ToString(CultureInfo.InvariantCulture));
					writer.WriteEndElement();
				}
			});
			this.RegisterRuleReader(RuleType.RoutingLayers, delegate (XmlReader reader)
			{
				RoutingLayersData ruleData = new RoutingLayersData();
				reader.ReadChildElements(delegate
				{
					if (reader.LocalName == "Layer")
					{
						// Each layer is created with the rule data as its owner before being added
						// to RoutingLayers, in document order.
						RoutingByLayerData item = new RoutingByLayerData(ruleData);
						item.Identity = reader.ReadOptionalAttribute("Identity", (string x) => uint.Parse(x, CultureInfo.InvariantCulture));
						// bool.ToString writes "True" or "False", and bool.Parse accepts these
						// regardless of case but throws on anything else.
						item.IsEnabled = reader.ReadOptionalAttribute("IsEnabled", new Func<string, bool>(bool.Parse));
						item.Name = reader.ReadOptionalAttribute<string>("Name", (string x) => x);
						ruleData.RoutingLayers.Add(item);
						reader.Read();
						return;
					}
					if (reader.LocalName == "ScopeParts")
					{
						ConstraintDocumentXmlSerializer.ReadScopePart(reader, ruleData);
						return;
					}
					reader.Skip();
				});
				return ruleData;
			});
			this.RegisterRuleWriter(RuleType.FanoutControl, delegate (XmlWriter writer, IRuleData data)
			{
				FanoutControlData ruleData = (FanoutControlData)data;
				writer.WriteStartElement("Data");
				writer.WriteAttributeString("Style", ruleData.Style.ToString());
				writer.WriteAttributeString("Direction", ruleData.Direction.ToString());
				writer.WriteAttributeString("BgaDirection", ruleData.BgaDirection.ToString());
				writer.WriteAttributeString("BgaFanoutViaMode", ruleData.BgaFanoutViaMode.ToString());
				writer.WriteEndElement();
			});
			this.RegisterRuleReader(RuleType.FanoutControl, delegate (XmlReader reader)
			{
				FanoutControlData ruleData = new FanoutControlData();
				reader.ReadChildElements(delegate
				{
					if (reader.LocalName == "Data")
					{
						// Each of the four fanout enums has its own fallback here, so a Data
						// element with only some attributes still yields a fully set object.
						ruleData.Style = reader.ReadOptionalAttribute("Style", (string x) => (FanoutStyle)Enum.Parse(typeof(FanoutStyle), x), FanoutStyle.Auto);
						ruleData.Direction = reader.ReadOptionalAttribute("Direction", (string x) => (FanoutDirectionStyle)Enum.Parse(typeof(FanoutDirectionStyle), x), FanoutDirectionStyle.None);
						ruleData.BgaDirection = reader.ReadOptionalAttribute("BgaDirection", (string x) => (BGAFanoutDirection)Enum.Parse(typeof(BGAFanoutDirection), x), BGAFanoutDirection.Out);
						ruleData.BgaFanoutViaMode = reader.ReadOptionalAttribute("BgaFanoutViaMode", (string x) => (BGAFanoutViaMode)Enum.Parse(typeof(BGAFanoutViaMode), x), BGAFanoutViaMode.Closest);
						reader.Read();
						return;
					}
					if (reader.LocalName == "ScopeParts")
					{
						ConstraintDocumentXmlSerializer.ReadScopePart(reader, ruleData);
						return;
					}
					reader.Skip();
				});
				return ruleData;
			});
			this.RegisterRuleWriter(RuleType.Corners, delegate (XmlWriter writer, IRuleData data)
			{
				RoutingCornersData ruleData = (RoutingCornersData)data;
				writer.WriteStartElement("Data");
				writer.WriteAttributeString("CornerType", ruleData.CornerType.ToString());
				// Set-back lengths use ToInvariantAsIsString on write and LengthValue.Parse with
				// the invariant culture on read, so decimal separators do not depend on the
				// machine culture.
				writer.WriteAttributeString("MinSetBack", ruleData.MinSetBack.ToInvariantAsIsString());
				writer.WriteAttributeString("MaxSetBack", ruleData.MaxSetBack.ToInvariantAsIsString());
				writer.WriteEndElement();
			});
			this.RegisterRuleReader(RuleType.Corners, delegate (XmlReader reader)
			{
				RoutingCornersData ruleData = new RoutingCornersData();
				reader.ReadChildElements(delegate
				{
					if (reader.LocalName == "Data")
					{
						ruleData.CornerType = reader.ReadOptionalAttribute("CornerType", (string x) => (RoutingCornerType)Enum.Parse(typeof(RoutingCornerType), x), RoutingCornerType.Corner90);
						// A missing set-back attribute gives default(LengthValue).
						ruleData.MinSetBack = reader.ReadOptionalAttribute("MinSetBack", (string x) => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
						ruleData.MaxSetBack = reader.ReadOptionalAttribute("MaxSetBack", (string x) => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
						reader.Read();
						return;
					}
					if (reader.LocalName == "ScopeParts")
					{
						ConstraintDocumentXmlSerializer.ReadScopePart(reader, ruleData);
						return;
					}
					reader.Skip();
				});
				return ruleData;
			});
			this.RegisterRuleWriter(RuleType.RoutingVias, delegate (XmlWriter writer, IRuleData data)
			{
				RoutingViasData ruleData = (RoutingViasData)data;
				// ViaType is written as an attribute of the enclosing rule element, which is
				// possible only because no child element has been started yet; moving it after
				// WriteStartElement would put it on "Data" instead.
				writer.WriteAttributeString("ViaType", ruleData.ViaType.ToString());
				writer.WriteStartElement("Data");
				writer.WriteAttributeString("ViaDiameterMin", ruleData.ViaDiameterMin.ToInvariantAsIsString());
				writer.WriteAttributeString("ViaDiameterPreferred", ruleData.ViaDiameterPreferred.ToInvariantAsIsString());
				writer.WriteAttributeString("ViaDiameterMax", ruleData.ViaDiameterMax.ToInvariantAsIsString());
				writer.WriteAttributeString("ViaHoleSizeMin", ruleData.ViaHoleSizeMin.ToInvariantAsIsString());
				writer.WriteAttributeString("ViaHoleSizePreferred", ruleData.ViaHoleSizePreferred.ToInvariantAsIsString());
				writer.WriteAttributeString("ViaHoleSizeMax", ruleData.ViaHoleSizeMax.ToInvariantAsIsString());
				writer.WriteEndElement();
				// Templates go in their own wrapper element after "Data"; an empty Templates list
				// still writes an empty "Templates" element.
				writer.WriteStartElement("Templates");
				foreach (RoutingViasTemplateData routingViasTemplateData in ruleData.Templates)
				{
					writer.WriteStartElement("Template");
					writer.WriteAttributeString("TemplateId", routingViasTemplateData.TemplateId.ToString(CultureInfo.InvariantCulture));
					writer.WriteAttributeString("Name", (routingViasTemplateData.Name ?? string.Empty).ToString(CultureInfo.InvariantCulture));
					writer.WriteAttributeString("Description", (routingViasTemplateData.Description ?? string.Empty).ToString(CultureInfo.InvariantCulture));
					writer.WriteAttributeString("IsEnabled", routingViasTemplateData.IsEnabled.ToString(CultureInfo.InvariantCulture));
					writer.WriteAttributeString("Library", (routingViasTemplateData.Library ?? string.Empty).ToString(CultureInfo.InvariantCulture));
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			});
			this.RegisterRuleReader(RuleType.RoutingVias, delegate (XmlReader reader)
			{
				RoutingViasData ruleData = new RoutingViasData();
				// ViaType is read while the reader is still on the rule element, before
				// ReadChildElements moves into its children, matching where the writer put it.
				ruleData.ViaType = reader.ReadOptionalAttribute("ViaType", (string x) => (RoutingViaType)Enum.Parse(typeof(RoutingViaType), x), RoutingViaType.MinMax);
				reader.ReadChildElements(delegate
				{
					if (reader.LocalName == "Data")
					{
						// Each of the six via lengths is optional on its own; any missing one
						// gives default(LengthValue).
						ruleData.ViaDiameterMin = reader.ReadOptionalAttribute("ViaDiameterMin", (string x) => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
						ruleData.ViaDiameterPreferred = reader.ReadOptionalAttribute("ViaDiameterPreferred", (string x) => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
						ruleData.ViaDiameterMax = reader.ReadOptionalAttribute("ViaDiameterMax", (string x) => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
						ruleData.ViaHoleSizeMin = reader.ReadOptionalAttribute("ViaHoleSizeMin", (string x) => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
						ruleData.ViaHoleSizePreferred = reader.ReadOptionalAttribute("ViaHoleSizePreferred", (string x) => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
						ruleData.ViaHoleSizeMax = reader.ReadOptionalAttribute("ViaHoleSizeMax", (string x) => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
						reader.Read();
						return;
					}
					// Nested child walk: only "Template" elements are read, anything else inside
					// "Templates" is skipped, and the outer loop then continues with the next
					// sibling.
					if (reader.LocalName == "Templates")
					{
						reader.ReadChildElements(delegate
						{
							if (reader.LocalName == "Template")
							{
								RoutingViasTemplateData item = new RoutingViasTemplateData(ruleData);
								// TemplateId is kept as plain text, so whatever the writer
								// produced is read back unchanged.
								item.TemplateId = reader.ReadOptionalAttribute<string>("TemplateId", (string x) => x);
								item.Name = reader.ReadOptionalAttribute<string>("Name", (string x) => x);
								item.Description = reader.ReadOptionalAttribute<string>("Description", (string x) => x);
								item.IsEnabled = reader.ReadOptionalAttribute("IsEnabled", new Func<string, bool>(bool.Parse));
								item.Library = reader.ReadOptionalAttribute<string>("Library", (string x) => x);
								// Each template is created with the rule data as its owner and
								// appended in document order.
								ruleData.Templates.Add(item);
								reader.Read();
								return;
							}
							reader.Skip();
						});
						return;
					}
					if (reader.LocalName == "ScopeParts")
					{
						ConstraintDocumentXmlSerializer.ReadScopePart(reader, ruleData);
						return;
					}
					reader.Skip();
				});
				return ruleData;
			});
			// Width and differential pair data are written by separate methods, while their
			// readers stay inline here.
			this.RegisterRuleWriter(RuleType.Width, new Action<XmlWriter, IRuleData>(this.WriteWidthData));
			this.RegisterRuleReader(RuleType.Width, delegate (XmlReader reader)
			{
				WidthData ruleData = new WidthData();
				// Connected, UseImpedanceProfile and ImpedanceId live on the rule element itself
				// and are read before its children are entered.
				ruleData.Connected = reader.ReadOptionalAttribute("Connected", new Func<string, bool>(bool.Parse));
				ruleData.UseImpedanceProfile = reader.ReadOptionalAttribute("UseImpedanceProfile", new Func<string, bool>(bool.Parse));
				// A missing or empty ImpedanceId gives Guid.Empty. For example, no attribute makes
				// GetAttribute return null, IsNullOrEmpty returns true, and the id stays empty.
				// Text that is present but malformed makes Guid.Parse throw FormatException.
				string impedanceIdText = reader.GetAttribute("ImpedanceId");
				Guid impedanceId = Guid.Empty;
				if (!string.IsNullOrEmpty(impedanceIdText))
				{
					impedanceId = Guid.Parse(impedanceIdText);
				}
				// Only the impedance id comes from the file; the profile is built with an empty
				// name, the SingleValued type and zero values.
				ruleData.Impedance = new ImpedanceProfileData(impedanceId, string.Empty, ImpedanceProfileType.SingleValued, ElectricResistanceValue.Zero, RelativeValue.Zero);
				reader.ReadChildElements(delegate
				{
					if (reader.LocalName == "WidthByLayer")
					{
						WidthByLayerData item = new WidthByLayerData(ruleData);
						// A missing LayerStackId is parsed from the text of Guid.Empty, so such
						// layers are grouped under the empty id.
						Guid id = Guid.Parse(reader.GetAttribute("LayerStackId") ?? Guid.Empty.ToString());
						string layerStackName = reader.GetAttribute("LayerStackName") ?? string.Empty;
						// An existing stack is looked up by id in LayerStacks and reused;
						// otherwise a new LayerStackData is created and an empty per-layer
						// dictionary is registered for it in LayerStackToLayerDataMap.
						LayerStackData layerStackData = ruleData.LayerStacks.FirstOrDefault((LayerStackData x) => x.Id == id);
						if (layerStackData == null)
						{
							layerStackData = new LayerStackData(id, layerStackName);
							Dictionary<uint, WidthByLayerData> layers = new Dictionary<uint, WidthByLayerData>();
							ruleData.LayerStackToLayerDataMap.Add(layerStackData, layers);
						}
						// The layer id is read first because it is also the key for the per-stack
						// dictionary below.
						uint layerId = reader.ReadOptionalAttribute("LayerId", (string x) => uint.Parse(x, CultureInfo.InvariantCulture));
						item.LayerId = layerId;
						item.LayerName = reader.ReadOptionalAttribute<string>("LayerName", (string x) => x);
						item.LayerColor = reader.ReadOptionalAttribute("LayerColor", (string x) => uint.Parse(x, CultureInfo.InvariantCulture));
						item.Minimum = reader.ReadOptionalAttribute("Minimum", (string x) => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
						item.Preferred = reader.ReadOptionalAttribute("Preferred", (string x) => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
						item.Maximum = reader.ReadOptionalAttribute("Maximum", (string x) => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
						// The item keeps a link to its stack as well as being stored under it in
						// the map.
						item.LayerStackData = layerStackData;
						// Dictionary.Add throws ArgumentException if the same LayerId appears
						// twice for one stack, so duplicate WidthByLayer entries make the load
						// fail.
						ruleData.LayerStackToLayerDataMap[layerStackData].Add(layerId, item);
						reader.Read();
						return;
					}
					if (reader.LocalName == "ScopeParts")
					{
						ConstraintDocumentXmlSerializer.ReadScopePart(reader, ruleData);
						return;
					}
					reader.Skip();
				});
				return ruleData;
			});
			this.RegisterRuleWriter(RuleType.DiffPairsRouting, new Action<XmlWriter, IRuleData>(this.WriteDiffPairRoutingData));
			// This reader works like the Width reader, but each per-layer element is
			// "RoutingByLayer" and holds both width and gap ranges.
			this.RegisterRuleReader(RuleType.DiffPairsRouting, delegate (XmlReader reader)
			{
				DiffPairsRoutingData ruleData = new DiffPairsRoutingData();
				// The same ImpedanceId rule as for Width applies: absent or empty gives
				// Guid.Empty, and malformed text throws. Attribute order on the element does not
				// matter to the reader.
				string impedanceIdText = reader.GetAttribute("ImpedanceId");
				Guid impedanceId = Guid.Empty;
				if (!string.IsNullOrEmpty(impedanceIdText))
				{
					impedanceId = Guid.Parse(impedanceIdText);
				}
				ruleData.Impedance = new ImpedanceProfileData(impedanceId, string.Empty, ImpedanceProfileType.SingleValued, ElectricResistanceValue.Zero, RelativeValue.Zero);
				ruleData.UseImpedanceProfile = reader.ReadOptionalAttribute("UseImpedanceProfile", new Func<string, bool>(bool.Parse));
				reader.ReadChildElements(delegate
				{
					if (reader.LocalName == "RoutingByLayer")
					{
						DiffPairsRoutingByLayerData item = new DiffPairsRoutingByLayerData(ruleData);
						Guid layerStackId = Guid.Parse(reader.GetAttribute("LayerStackId") ?? Guid.Empty.ToString());
						string layerStackName = reader.GetAttribute("LayerStackName") ?? Guid.Empty.ToString();
						// The stack is reused by id or created with a fresh per-layer dictionary,
						// as in the Width reader, so the map always has an entry for the stack
						// before the Add below.
						LayerStackData layerStackData = ruleData.LayerStacks.FirstOrDefault((LayerStackData x) => x.Id == layerStackId);
						if (layerStackData == null)
						{
							layerStackData = new LayerStackData(layerStackId, layerStackName);
							Dictionary<uint, DiffPairsRoutingByLayerData> layers = new Dictionary<uint, DiffPairsRoutingByLayerData>();
							ruleData.LayerStackToLayerDataMap.Add(layerStackData, layers);
						}
						uint layerId = reader.ReadOptionalAttribute("LayerId", (string x) => uint.Parse(x, CultureInfo.InvariantCulture));
						item.LayerId = layerId;
						item.LayerName = reader.ReadOptionalAttribute<string>("LayerName", (string x) => x);
						item.LayerColor = reader.ReadOptionalAttribute("LayerColor", (string x) => uint.Parse(x, CultureInfo.InvariantCulture));
						// Widths and gaps are six independent optional lengths, each falling back
						// to default(LengthValue) when absent.
						item.MinimumWidth = reader.ReadOptionalAttribute("MinimumWidth", (string x) => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
						item.PreferredWidth = reader.ReadOptionalAttribute("PreferredWidth", (string x) => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
						item.MaximumWidth = reader.ReadOptionalAttribute("MaximumWidth", (string x) => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
						item.MinimumGap = reader.ReadOptionalAttribute("MinimumGap", (string x) => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
						item.PreferredGap = reader.ReadOptionalAttribute("PreferredGap", (string x) => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
						item.MaximumGap = reader.ReadOptionalAttribute("MaximumGap", (string x) => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
						item.LayerStackData = layerStackData;
						// LayerId is the dictionary key, so a repeated layer within one stack
						// throws ArgumentException from Add.
						ruleData.LayerStackToLayerDataMap[layerStackData].Add(layerId, item);
						reader.Read();
						return;
					}
					if (reader.LocalName == "ScopeParts")
					{
						ConstraintDocumentXmlSerializer.ReadScopePart(reader, ruleData);
						return;
					}
					reader.Skip();
				});
				return ruleData;
			});
		}
	}
}
