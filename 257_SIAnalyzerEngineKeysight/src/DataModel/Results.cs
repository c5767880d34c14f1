namespace SIAnalyzer.Engine.Keysight.DataModel
{
    using Newtonsoft.Json;
    using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
    using SIAnalyzer.Contracts.DataModel.Interfaces.Results;
    using SIAnalyzer.Contracts.Helpers;
    using System.Collections.Generic;

    /// <summary>
    /// Via sub section.
    /// </summary>
    public class ViaSubSection : IViaSubSection
    {
        /// <summary>
        /// Constructor of <see cref="ViaSubSection"/>
        /// </summary>
        /// <param name="viaSubSectionModel">via sub section model</param>
        /// <param name="viaSectionResult">via sub section results</param>
        [JsonConstructor]
        public ViaSubSection(ViaSubSectionModel viaSubSectionModel, ViaSubSectionResult viaSectionResult)
        {
            this.ViaSubSectionModel = viaSubSectionModel;
            this.ViaSectionResult = viaSectionResult;
        }

        private int number;
        private IViaSection parent;
        /// <summary>
        /// A negative value means no length has been computed yet; once set, GetLength returns it
        /// for any later layersInfo.
        /// </summary>
        private double length = -1;

        /// <inheritdoc/>
        public IViaSubSectionModel ViaSubSectionModel { get; }

        /// <inheritdoc/>
        public IViaSubSectionResult ViaSectionResult { get; }

        /// <inheritdoc/>
        public double GetLength(IReadOnlyList<ILayerDataModel> layersInfo)
        {
            // return the cached value
            if (this.length >= 0)
            {
                return this.length;
            }

            var subSectionNameBottomLayer = this.ViaSubSectionModel.SubSectionBottomLayer;
            var subSectionNameTopLayer = this.ViaSubSectionModel.SubSectionTopLayer;

            // Running sum in internal coordinate units until the final conversion.
            int positionL = 0;
            bool secondLayerHit = false;

            // Walks the stack in list order; the first layer matching either end name starts the
            // sum, the second match ends it, so either name may come first in the list.
            foreach (var item in layersInfo)
            {
                // Spaces in stack layer names are turned into underscores and compared ignoring
                // case, so "Top Layer" matches "TOP_LAYER".
                if (item.Name.Replace(' ', '_').Equals(subSectionNameBottomLayer, System.StringComparison.OrdinalIgnoreCase) ||
                    item.Name.Replace(' ', '_').Equals(subSectionNameTopLayer, System.StringComparison.OrdinalIgnoreCase))
                {
                    // If both names are equal, the single matching layer counts as both ends.
                    if (secondLayerHit)
                    {
                        // Each end layer adds half its thickness: the span runs between the
                        // middles of the two end layers.
                        positionL += item.ThicknessInternal / 2;
                        break;
                    }
                    else
                    {
                        secondLayerHit = true;
                        positionL += item.ThicknessInternal / 2;
                        if (string.Equals(subSectionNameBottomLayer, subSectionNameTopLayer, System.StringComparison.OrdinalIgnoreCase))
                        {
                            positionL += item.ThicknessInternal / 2;
                            break;
                        }
                    }
                }
                else
                {
                    // Layers before the first match are skipped; if no second match occurs, the
                    // length is the sum from the first match to the stack's end.
                    if (secondLayerHit)
                    {
                        // Layers fully between the two end layers add their whole thickness, e.g.
                        // ends of 2 and 4 with 10 between give 1 + 10 + 2 = 13.
                        positionL += item.ThicknessInternal;
                    }
                }
            }

            // ThicknessInternal is summed as int, so halving drops odd remainders, e.g. 5 / 2
            // gives 2.
            var via_length = MathHelper.CoordToMMs(positionL) / 1000;

            // The result is cached even when it is zero because no layer matched.
            this.length = via_length;
            return this.length;
        }

        /// <inheritdoc/>
        public int GetNumber()
        {
            return this.number;
        }

        internal void SetNumber(int value)
        {
            this.number = value;
        }

        /// <inheritdoc/>
        public IViaSection GetParent()
        {
            return this.parent;
        }

        internal void SetParent(IViaSection value)
        {
            this.parent = value;
        }
    }

    /// <summary>
    /// Via sub section model.
    /// </summary>
    public class ViaSubSectionModel : IViaSubSectionModel
    {
        /// <summary>
        /// Constructor of <see cref="ViaSubSectionModel"/>
        /// </summary>
        /// <param name="conductivity">Conductivity of sub section barrel</param>
        /// <param name="point">Via padstack position(x,y)</param>
        /// <param name="radius">Radius of via</param>
        /// <param name="subSectionBottomLayer">Name of the layer on the bottom of the sub section</param>
        /// <param name="subSectionTopLayer">Name of the layer on the top of the sub section</param>
        [JsonConstructor]
        public ViaSubSectionModel(double conductivity, Point point, double radius, string subSectionBottomLayer, string subSectionTopLayer)
        {
            this.Conductivity = conductivity;
            this.Point = point;
            this.Radius = radius;
            this.SubSectionBottomLayer = subSectionBottomLayer;
            this.SubSectionTopLayer = subSectionTopLayer;
        }

        /// <inheritdoc/>
        public double Conductivity { get; }

        /// <inheritdoc/>
        public IPoint Point { get; }

        /// <inheritdoc/>
        public double Radius { get; }

        /// <inheritdoc/>
        public string SubSectionBottomLayer { get; }

        /// <inheritdoc/>
        public string SubSectionTopLayer { get; }
    }

    /// <summary>
    /// Via sub section result.
    /// </summary>
    public class ViaSubSectionResult : IViaSubSectionResult
    {
        /// <summary>
        /// Constructor of <see cref="ViaSubSectionResult"/>
        /// </summary>
        /// <param name="c">Capacitance</param>
        /// <param name="l">Inductance</param>
        /// <param name="r">Resistance</param>
        [JsonConstructor]
        public ViaSubSectionResult(double c, double l, double r)
        {
            this.C = c;
            this.L = l;
            this.R = r;
        }

        /// <inheritdoc/>
        public double C { get; }

        /// <inheritdoc/>
        public double L { get; }

        /// <inheritdoc/>
        public double R { get; }
    }
}
