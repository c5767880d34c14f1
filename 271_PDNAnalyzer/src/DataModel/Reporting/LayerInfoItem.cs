/*
 * One row of layer information with number and thickness as text; the layer kind is kept both as a
 * LayerType value and as a separate display name.
 */
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Reporting;
using System;

namespace PDNAnalyzer.DataModel.Reporting
{
    public class LayerInfoItem : ILayerInfoItem
    {
        public string Number { get; set; }

        public string Name { get; set; }

        public string Material { get; set; }
        public LayerType Type { get; set; }

        public string TypeName { get; set; }

        public string Thickness { get; set; }
    }
}
