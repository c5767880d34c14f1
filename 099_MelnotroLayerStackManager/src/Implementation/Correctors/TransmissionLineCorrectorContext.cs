/*
 * Holds the editable state for correcting a transmission line's top and bottom reference layers
 * against lists of allowed layers. Each side keeps a layer, its id and its index in the allowed
 * list. All three are set together only in the id setter, so they never disagree. The layer
 * setters forward to the id setters. The two Correct methods pick a fallback layer from the
 * original line's electric-layer offsets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ExtensibleLibraries.Abstractions;
using Melnotro.LayerStackManager.Implementation.DataModel;
using Melnotro.Infrastructure.Extensions;

namespace Melnotro.LayerStackManager.Implementation.Correctors
{
    public class TransmissionLineCorrectorContext : StackupEntityCorrectorContext
    {
        // Get/Set layer via id only, so we can track correctly when user manipulates layer stack
        private ILayer topRefLayer;
        private ILayer botRefLayer;
        /// <summary>
        /// Null here means no valid reference layer on that side; the id setters reset the layer
        /// and the index to null as well.
        /// </summary>
        private Guid? topRefLayerId = null;
        private Guid? botRefLayerId = null;

        public TransmissionLineCorrectorContext(StackupDataModel stackupDataModel,
            IReadOnlyList<ILayer> availableTopRefLayers,
            IReadOnlyList<ILayer> availableBotRefLayers,
            TransmissionLineId transmissionLineId)
            : base(stackupDataModel)
        {
            OriginalTransmissionLine = Stackup.TransmissionLines.GetByKey(transmissionLineId);
            AvailableTopRefLayers = availableTopRefLayers;
            AvailableBotRefLayers = availableBotRefLayers;
            // Going through the setter means an original reference layer that is missing from the
            // allowed list is dropped to null instead of kept.
            TopRefLayerId = OriginalTransmissionLine.TopRefLayerId;
            BotRefLayerId = OriginalTransmissionLine.BottomRefLayerId;
        }

        public ITransmissionLine OriginalTransmissionLine { get; }
        public int? OriginalElectricLayersToTopRef => OriginalTransmissionLine.ElectricLayersToTopRef;
        public int? OriginalElectricLayersToBottomRef => OriginalTransmissionLine.ElectricLayersToBottomRef;

        public IReadOnlyList<ILayer> AvailableTopRefLayers { get; }
        public IReadOnlyList<ILayer> AvailableBotRefLayers { get; }

        public ILayer TopRefLayer
        {
            get
            {
                return topRefLayer;
            }
            set
            {
                TopRefLayerId = value?.Id;
            }
        } 

        public ILayer BotRefLayer
        {
            get
            {
                return botRefLayer;
            }
            set
            {
                BotRefLayerId = value?.Id;
            }
        }

        public Guid? TopRefLayerId
        {
            get
            {
                return topRefLayerId;
            }
            set
            {
                // An id that is not found in the allowed list clears this side instead of leaving
                // a stale layer.
                int index = AvailableTopRefLayers.FirstIndexWhere(l => l.Id == value);
                if (index >= 0)
                {
                    topRefLayer = AvailableTopRefLayers[index];
                    topRefLayerId = topRefLayer.Id;
                    // The index is a position in AvailableTopRefLayers, not in the whole stack.
                    TopRefLayerIndex = index;
                }
                else
                {
                    topRefLayer = null;
                    topRefLayerId = null;
                    TopRefLayerIndex = null;
                }
            }
        }

        public Guid? BotRefLayerId
        {
            get
            {
                return botRefLayerId;
            }
            set
            {
                int index = AvailableBotRefLayers.FirstIndexWhere(l => l.Id == value);
                if (index >= 0)
                {
                    botRefLayer = AvailableBotRefLayers[index];
                    botRefLayerId = botRefLayer.Id;
                    BotRefLayerIndex = index;
                }
                else
                {
                    botRefLayer = null;
                    botRefLayerId = null;
                    BotRefLayerIndex = null;
                }
            }
        }

        public int? TopRefLayerIndex { get; private set; }
        public int? BotRefLayerIndex { get; private set; }

        public bool IsValidTopRefLayer(Guid? layerId) =>
            AvailableTopRefLayers.Any(l => l.Id == layerId);

        public bool IsValidBotRefLayer(Guid? layerId) =>
            AvailableBotRefLayers.Any(l => l.Id == layerId);

        public void CorrectTopRefLayerToAvailable()
        {
            // A negative offset counts up from the end of the list: with four allowed layers, -1
            // picks index 3 and -2 picks index 2. A null offset fails the lifted comparison. An
            // offset beyond the list start, such as -5, falls back to the last layer, and an empty
            // list yields null.
            if (OriginalElectricLayersToTopRef < 0 && -OriginalElectricLayersToTopRef <= AvailableTopRefLayers.Count)
            {
                TopRefLayer = AvailableTopRefLayers[AvailableTopRefLayers.Count + OriginalElectricLayersToTopRef!.Value];
            }
            else
            {
                TopRefLayer = AvailableTopRefLayers.LastOrDefault();
            }
        }

        public void CorrectBotRefLayerToAvailable()
        {
            // A positive offset counts down from the start: 1 picks index 0 and 3 picks index 2.
            // Null, zero, negative or too-large offsets fall back to the first layer, or to null
            // for an empty list.
            if (OriginalElectricLayersToBottomRef > 0 && OriginalElectricLayersToBottomRef <= AvailableBotRefLayers.Count)
            {
                BotRefLayer = AvailableBotRefLayers[OriginalElectricLayersToBottomRef.Value - 1];
            }
            else
            {
                BotRefLayer = AvailableBotRefLayers.FirstOrDefault();
            }
        }
    }
}
