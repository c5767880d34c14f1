using Melnotro.LayerStackManager.Implementation.DataModel;

namespace Melnotro.LayerStackManager.Implementation.Correctors
{
    /// <summary>
    /// The start and stop layers of a layer span (a via or drill span) being corrected within the
    /// electric layers of its stack.
    /// </summary>
    public abstract class ElectricLayerSpanCorrectorContext : StackupEntityCorrectorContext
    {
        protected ElectricLayerSpanCorrectorContext(StackupDataModel stackupDataModel, Guid stackId, ILayerSpanData originalLayerSpan)
            : base(stackupDataModel)
        {
            StackInfo = Stackup.GetLayerStackInfo(stackId);
            OriginalLayerSpan = originalLayerSpan;
            StartLayerId = originalLayerSpan.StartLayerId;
            StopLayerId = originalLayerSpan.StopLayerId;
        }

        public ILayerStackInfo StackInfo { get; }

        public ILayerSpanData OriginalLayerSpan { get; }

        public abstract int? OriginalLayerSpanLength { get; }

        public abstract int? OriginalElectricLayerSpanLength { get; }

        public Guid? StartLayerId { get; set; }

        public Guid? StopLayerId { get; set; }

        /// <summary>
        /// A start or stop layer that is not (any more) an electric layer of the stack moves to the
        /// top (start) or bottom (stop) electric layer.
        /// </summary>
        public void CorrectStartStopLayersToExistedElectric()
        {
            var electricLayers = StackInfo.ElectricLayers;
            if (electricLayers.Count == 0)
            {
                StartLayerId = null;
                StopLayerId = null;
                return;
            }

            if (StackInfo.GetIndexOfLayer(electricLayers, StartLayerId) == null)
                StartLayerId = electricLayers[0].Id;
            if (StackInfo.GetIndexOfLayer(electricLayers, StopLayerId) == null)
                StopLayerId = electricLayers[electricLayers.Count - 1].Id;
        }

        /// <summary>
        /// Keeps the number of layers the span crosses (the distance between its start and stop
        /// in <paramref name="layers"/>) between <paramref name="minLength"/> and
        /// <paramref name="maxLength"/>: the stop layer moves (the start layer when
        /// <paramref name="keepStopLayer"/>), and where it reaches the end of the list, the other
        /// one. A start below the stop is swapped first.
        /// </summary>
        public void CorrectAbsElectricLayerSpanLength(IReadOnlyList<ILayer> layers, int minLength, int maxLength, bool keepStopLayer)
        {
            int? start = StackInfo.GetIndexOfLayer(layers, StartLayerId);
            int? stop = StackInfo.GetIndexOfLayer(layers, StopLayerId);
            if (start == null || stop == null || layers.Count == 0)
                return;

            int startIndex = Math.Min(start.Value, stop.Value);
            int stopIndex = Math.Max(start.Value, stop.Value);
            int length = Math.Max(minLength, Math.Min(maxLength, stopIndex - startIndex));

            if (keepStopLayer)
            {
                startIndex = stopIndex - length;
                if (startIndex < 0)
                {
                    startIndex = 0;
                    stopIndex = Math.Min(layers.Count - 1, length);
                }
            }
            else
            {
                stopIndex = startIndex + length;
                if (stopIndex > layers.Count - 1)
                {
                    stopIndex = layers.Count - 1;
                    startIndex = Math.Max(0, stopIndex - length);
                }
            }

            StartLayerId = layers[startIndex].Id;
            StopLayerId = layers[stopIndex].Id;
        }
    }
}
