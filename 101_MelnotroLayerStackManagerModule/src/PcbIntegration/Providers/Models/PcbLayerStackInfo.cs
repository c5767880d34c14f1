/*
 * Builds the PCB-facing view of one layer stack from LayerStackData and the PCB-to-stackup
 * mapping. The constructor walks the layers once: it fills missing properties from the default
 * stack, wraps each layer, attaches its mapped PCB layer id, numbers electrical layers and
 * collects property names. Drill pairs are built lazily from via spans and drill spans the first
 * time they are asked for, then cached. Getters that take a position return null when it is out of
 * range rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Melnotro.LayerStackManager.LayerSchema;

using Basic;

using Rt_LayerStackManager.Interfaces;

namespace Melnotro.LayerStackManager.Module.PcbIntegration.Providers.Models
{
    public class PcbLayerStackInfo : Rt_LayerStackManager.Interfaces.ILayerStackInfo
    {
        private readonly LayerStackData layerStackData;
        private readonly PcbToLsmStackupMapping mapping;
        private readonly List<ILayerInfo> layers = new List<ILayerInfo>();
        private readonly List<string> properties = new List<string>();
        private List<IDrillPairInfo> drillPairs;
        /// <summary>
        /// PCB ids of electrical layers in stack order, the reference list for mirroring symmetric
        /// spans.
        /// </summary>
        private List<TV7_Layer> electricLayers = new List<TV7_Layer>();
        private static readonly TV7_Layer NoLayer = PCB.V7_Layer.NoLayer().Data;

        internal PcbLayerStackInfo(LayerStackData layerStackData, PcbToLsmStackupMapping mapping,
            PcbLayerStackInfo defaultStack = null)
        {
            this.layerStackData = layerStackData;
            this.mapping = mapping;

            var number = 1;

            foreach (LayerData layerData in this.layerStackData.Layers)
            {
                // For non-default stacks, properties the layer lacks are copied from the default
                // stack's layer with the same id; values already set here win. This writes into
                // this stack's LayerData, so later readers see the inherited values.
                var defaultLayer = defaultStack?.GetLayerData(layerData.Id);
                if (defaultLayer != null)
                {
                    foreach (var property in defaultLayer.Properties)
                    {
                        if (!layerData.Properties.ContainsKey(property.Key))
                        {
                            layerData.Properties.Add(property.Key, property.Value);
                        }
                    }
                }

                var layer = new PcbLayerInfo(layerData);
                // The PCB id is the one whose default layer has this layer's id; layers with no
                // mapping get NoLayer.
                layer.SetPcbLayerId(this.mapping.LayerMapping
                    .FirstOrDefault(x => x.LsmDefaultLayer?.Id == layerData.Id)?.PcbLayerId ?? NoLayer);
                this.layers.Add(layer);

                // Electrical layers are numbered from 1 in stack order, skipping other types: for
                // Top, Dielectric, Bottom the numbers are 1, none, 2.
                if (LayerSchema.Extensions.IsElectricalLayerTypeId(layerData.TypeId))
                {
                    layer.SetLayerNumber(number);
                    number++;
                    this.electricLayers.Add(layer.GetState_Id());
                }

                // Collects the union of property names across layers, in order of first appearance
                // and without duplicates.
                foreach (var prop in layerData.Properties?.Keys ??
                                 Enumerable.Empty<string>())
                {
                    if (!this.properties.Contains(prop))
                    {
                        this.properties.Add(prop);
                    }
                }
            }
        }

        private LayerData GetLayerData(Guid layerId)
        {
            if (!this.layerStackData.Layers.ContainsKey(layerId))
            {
                return null;
            }

            return this.layerStackData.Layers.GetByKey(layerId);
        }

        public string GetState_Name() => this.layerStackData.Name;

        public int GetLayersCount() => this.layers.Count;

        public int GetState_TotalThickness()
        {
            try
            {
                // Only enabled layers count. Sum on int is checked, so a total past int.MaxValue
                // throws and is reported as int.MaxValue.
                return this.layers.Where(x => x.GetState_Enabled()).Sum(x => x.GetState_Thickness());
            }
            catch (OverflowException)
            {
                return int.MaxValue;
            }
        }

        public ILayerInfo GetLayerInfo(int position)
        {
            if (position < 0 || position >= this.layers.Count)
            {
                return null;
            }

            return this.layers[position];
        }

        public bool IsLayerInLayerStack(ILayerInfo layerInfo)
        {
            // Matches by GUID text and counts only when this stack's copy of the layer is enabled.
            return this.layers.Any(x => x.GetState_GUID() == layerInfo.GetState_GUID() && x.GetState_Enabled());
        }

        public int GetLayerPropertiesCount() => this.properties.Count;

        public string GetLayerProperty(int position)
        {
            if (position < 0 || position >= this.properties.Count)
            {
                return null;
            }

            return this.properties[position];
        }

        public int GetDrillPairCount()
        {
            this.EnsureDrillPairInitialized();
            return this.drillPairs.Count;
        }

        public IDrillPairInfo GetDrillPairInfo(int position)
        {
            this.EnsureDrillPairInitialized();
            if (position < 0 || position >= this.drillPairs.Count)
            {
                return null;
            }
            return this.drillPairs[position];
        }

        private void EnsureDrillPairInitialized()
        {
            if (this.drillPairs != null)
            {
                return;
            }

            // Entry order: all via-span pairs, then all drill-span pairs, each symmetric span's
            // mirrored pair directly after its own.
            this.drillPairs = new List<IDrillPairInfo>();

            foreach (var span in this.layerStackData.ViaSpans)
            {
                // Stacked micro-vias and buried vias are both flagged as micro-via; via spans are
                // never back-drill.
                var microVia = span.Type == ViaSpanType.StackedMicroVia || span.Type == ViaSpanType.BuriedVia;

                var pcbLayerStart = this.mapping.LayerMapping.FirstOrDefault(
                    x => x.LsmDefaultLayer?.Id == span.StartLayerId)?.PcbLayerId ?? NoLayer;
                var pcbLayerStop = this.mapping.LayerMapping.FirstOrDefault(
                    x => x.LsmDefaultLayer?.Id == span.StopLayerId)?.PcbLayerId ?? NoLayer;
                string name;
                // Name precedence is AutoName, then CustomName, then SourceDrillPairName, checked
                // for null only, so an empty AutoName still wins.
                if (span.AutoName != null)
                {
                    name = span.AutoName;
                }
                else if (span.CustomName != null)
                {
                    name = span.CustomName;
                }
                else
                {
                    name = span?.SourceDrillPairName;
                }
                

                this.drillPairs.Add(new PcbDrillPairInfo(
                    name,
                    pcbLayerStart,
                    pcbLayerStop,
                    microVia, false));


                if (span.IsSymmetric)
                {
                    // Start and stop are passed by ref and overwritten against the electrical
                    // layer list; the mirrored pair uses the updated values.
                    Helper.MirrorLayers(this.electricLayers, ref pcbLayerStart, ref pcbLayerStop);
                    this.drillPairs.Add(new PcbDrillPairInfo(
                        name,
                        pcbLayerStart,
                        pcbLayerStop,
                        microVia, false));
                }
            }

            foreach (var span in this.layerStackData.DrillSpans)
            {
                var pcbLayerStart = this.mapping.LayerMapping.FirstOrDefault(x => x.LsmDefaultLayer?.Id == span.StartLayerId)?.PcbLayerId ?? NoLayer;
                var pcbLayerStop = this.mapping.LayerMapping.FirstOrDefault(x => x.LsmDefaultLayer?.Id == span.StopLayerId)?.PcbLayerId ?? NoLayer;

                // Drill spans prefer CustomName unless it is null or empty, then AutoName; they
                // are always back-drill and never micro-via.
                var name = string.IsNullOrEmpty(span.CustomName) ? span.AutoName : span.CustomName;

                this.drillPairs.Add(new PcbDrillPairInfo(
                    name,
                    pcbLayerStart,
                    pcbLayerStop,
                    false,
                    true));

                if (span.IsSymmetric)
                {
                    Helper.MirrorLayers(this.electricLayers, ref pcbLayerStart, ref pcbLayerStop);
                    this.drillPairs.Add(new PcbDrillPairInfo(
                        name,
                        pcbLayerStart,
                        pcbLayerStop,
                        false,
                        true));
                }
            }
        }
    }
}
