/*
 * Writes the per-layer parts of width rules and differential-pair routing rules as XML, as two
 * private helpers of the partial serializer class. Each helper casts the incoming rule data to its
 * concrete type and writes the rule-level attributes onto the element the caller already has open.
 * It then walks every layer stack and every layer inside it, emitting one child element per layer.
 * Ids and layer values are formatted with the invariant culture, so their text does not depend on
 * the machine's locale.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Xml;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Generation;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.Rules.Manufacturing;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.Serialization
{
    /// <summary>
    /// Serializes ConstraintDocument API exchange data models to XML stream
    /// </summary>
    [RequiresUnreferencedCode("Uses reflection-based enum iteration for serialization")]
    public partial class ConstraintDocumentXmlSerializer
    {
        /// <summary>
        /// The trimming warning is suppressed here because the class as a whole already carries
        /// RequiresUnreferencedCode.
        /// </summary>
        [UnconditionalSuppressMessage(
            "AOT",
            "IL2026:RequiresUnreferencedCode",
            Justification = "Private helper method inherits RequiresUnreferencedCode from WriteToStream. Enum serialization is safe for AOT.")]
        private void WriteWidthData(XmlWriter writer, IRuleData data)
        {
            // The cast throws InvalidCastException when data is not a WidthData, so the caller
            // must pick this writer by rule type.
            var vm = (WidthData)data;

            // These attributes go onto the caller's open element and must come before the first
            // WriteStartElement below, because XmlWriter rejects attributes once child content has
            // started.
            writer.WriteAttributeString(WidthData.s_xmlAttributeWidthDataConnected, vm.Connected.ToString());

            // With no impedance set, the attribute is still written, with an empty value, so it is
            // present but blank rather than absent.
            writer.WriteAttributeString(WidthData.s_xmlAttributeWidthDataImpedanceId, vm.Impedance?.Id.ToString("D", CultureInfo.InvariantCulture) ?? string.Empty);
            writer.WriteAttributeString(WidthData.s_xmlAttributeUseImpedanceProfile, vm.UseImpedanceProfile.ToString(CultureInfo.InvariantCulture));

            // Each layer in each stack yields one WidthByLayer element, in the maps' enumeration
            // order; an empty map writes no child elements at all.
            foreach (var layerStackKvp in vm.LayerStackToLayerDataMap)
            {
                var layerStack = layerStackKvp.Key;
                var widthByLayerMap = layerStackKvp.Value;

                foreach (var layerKvp in widthByLayerMap)
                {
                    var layerDataData = layerKvp.Value;

                    // <WidthByLayer> element
                    writer.WriteStartElement(WidthData.s_xmlElementWidthByLayer);

                    // The stack id and name are repeated on every layer element, so each element
                    // identifies its stack without needing a parent grouping element.
                    writer.WriteAttributeString(WidthByLayerData.s_xmlAttributeWidthByLayerLayerStackId, layerStack.Id.ToString("D", CultureInfo.InvariantCulture));
                    writer.WriteAttributeString(WidthByLayerData.s_xmlAttributeWidthByLayerLayerStackName, layerStack.Name);
                    // The layer id comes from the inner map's key here, not from a field of the
                    // layer data.
                    writer.WriteAttributeString(WidthByLayerData.s_xmlAttributeWidthByLayerLayerId, layerKvp.Key.ToString(CultureInfo.InvariantCulture));
                    writer.WriteAttributeString(WidthByLayerData.s_xmlAttributeWidthByLayerLayerName, layerDataData.LayerName.ToString(CultureInfo.InvariantCulture));
                    writer.WriteAttributeString(WidthByLayerData.s_xmlAttributeWidthByLayerLayerColor, layerDataData.LayerColor.ToString(CultureInfo.InvariantCulture));
                    // The three width limits are each turned into text through
                    // ToInvariantAsIsString, in the same way for all three.
                    writer.WriteAttributeString(WidthByLayerData.s_xmlAttributeWidthByLayerMinimum, layerDataData.Minimum.ToInvariantAsIsString());
                    writer.WriteAttributeString(WidthByLayerData.s_xmlAttributeWidthByLayerPreferred, layerDataData.Preferred.ToInvariantAsIsString());
                    writer.WriteAttributeString(WidthByLayerData.s_xmlAttributeWidthByLayerMaximum, layerDataData.Maximum.ToInvariantAsIsString());

                    // Closing each element inside the inner loop keeps the per-layer elements as
                    // siblings under the caller's element instead of nesting them.
                    writer.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// The suppression has the same reason as on the width writer: the enclosing class already
        /// requires unreferenced code.
        /// </summary>
        [UnconditionalSuppressMessage(
            "AOT",
            "IL2026:RequiresUnreferencedCode",
            Justification = "Private helper method inherits RequiresUnreferencedCode from WriteToStream. Enum serialization is safe for AOT.")]
        private void WriteDiffPairRoutingData(XmlWriter writer, IRuleData data)
        {
            // As with the width writer, a mismatched rule type makes this cast throw
            // InvalidCastException.
            var vm = (DiffPairsRoutingData)data;
            // A missing impedance is written as an empty attribute value rather than leaving the
            // attribute out.
            writer.WriteAttributeString(DiffPairsRoutingData.s_xmlAttributeDiffPairsRoutingDataImpedanceId, vm.Impedance?.Id.ToString("D", CultureInfo.InvariantCulture) ?? string.Empty);
            writer.WriteAttributeString(DiffPairsRoutingData.s_xmlAttributeUseImpedanceProfile, vm.UseImpedanceProfile.ToString(CultureInfo.InvariantCulture));

            foreach (var layerStackKvp in vm.LayerStackToLayerDataMap)
            {
                var layerStack = layerStackKvp.Key;
                var diffPairsRoutingByLayerMap = layerStackKvp.Value;

                foreach (var layerKvp in diffPairsRoutingByLayerMap)
                {
                    var layerDataData = layerKvp.Value;

                    // <RoutingByLayer> element
                    writer.WriteStartElement(DiffPairsRoutingData.s_xmlElementRoutingByLayer);
                    writer.WriteAttributeString(DiffPairsRoutingByLayerData.s_xmlAttributeDiffPairsRoutingByLayerLayerStackId, layerStack.Id.ToString("D", CultureInfo.InvariantCulture));
                    writer.WriteAttributeString(DiffPairsRoutingByLayerData.s_xmlAttributeDiffPairsRoutingByLayerLayerStackName, layerStack.Name);
                    // Unlike the width writer, the layer id is read from the layer data's LayerId
                    // rather than from the map key.
                    writer.WriteAttributeString(DiffPairsRoutingByLayerData.s_xmlAttributeDiffPairsRoutingByLayerLayerId, layerDataData.LayerId.ToString(CultureInfo.InvariantCulture));
                    writer.WriteAttributeString(DiffPairsRoutingByLayerData.s_xmlAttributeDiffPairsRoutingByLayerLayerName, layerDataData.LayerName.ToString(CultureInfo.InvariantCulture));
                    writer.WriteAttributeString(DiffPairsRoutingByLayerData.s_xmlAttributeDiffPairsRoutingByLayerLayerColor, layerDataData.LayerColor.ToString(CultureInfo.InvariantCulture));
                    // Six limits follow: minimum, preferred and maximum for the width, then the
                    // same three for the gap.
                    writer.WriteAttributeString(DiffPairsRoutingByLayerData.s_xmlAttributeDiffPairsRoutingByLayerMinimumWidth, layerDataData.MinimumWidth.ToInvariantAsIsString());
                    writer.WriteAttributeString(DiffPairsRoutingByLayerData.s_xmlAttributeDiffPairsRoutingByLayerPreferredWidth, layerDataData.PreferredWidth.ToInvariantAsIsString());
                    writer.WriteAttributeString(DiffPairsRoutingByLayerData.s_xmlAttributeDiffPairsRoutingByLayerMaximumWidth, layerDataData.MaximumWidth.ToInvariantAsIsString());
                    writer.WriteAttributeString(DiffPairsRoutingByLayerData.s_xmlAttributeDiffPairsRoutingByLayerMinimumGap, layerDataData.MinimumGap.ToInvariantAsIsString());
                    writer.WriteAttributeString(DiffPairsRoutingByLayerData.s_xmlAttributeDiffPairsRoutingByLayerPreferredGap, layerDataData.PreferredGap.ToInvariantAsIsString());
                    writer.WriteAttributeString(DiffPairsRoutingByLayerData.s_xmlAttributeDiffPairsRoutingByLayerMaximumGap, layerDataData.MaximumGap.ToInvariantAsIsString());
                    writer.WriteEndElement();
                }
            }
        }
    }
}
