/*
 * Plain property bag describing one board layer, keyed by an immutable numeric Id. Only
 * IsSurfaceLayer is computed, as the negation of IsInternalLayer.
 */
using System;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;

namespace PDNAnalyzer.DataModel
{
    public class LayerDataModel : ILayerDataModel
    {
        public LayerDataModel(uint id)
        {
            Id = id;
        }

        public uint Id { get; }

        public uint Color { get; set; } = 0;

        public string Name { get; set; }

        public string DisplayName { get; set; }

        public bool IsElectrical { get; set; }

        public double Z { get; set; }

        public double Z2D { get; set; }

        public double Thickness { get; set; }

        public string OdbName { get; set; }

        public string DielectricConst { get; set; }

        public string NameByPartition { get; set; }

        public bool IsSynthetic { get; set; }

        public bool PresentedInResults { get; set; }

        /// <summary>
        /// IsElectrical and IsElectricalLayer are separate stored flags, and setting one does not
        /// change the other.
        /// </summary>
        public bool IsElectricalLayer { get; set; }

        public bool IsInternalLayer { get; set; }

        /// <summary>
        /// A layer never flagged as internal counts as a surface layer, because the flag defaults
        /// to false.
        /// </summary>
        public bool IsSurfaceLayer => !IsInternalLayer;

        public string LayerTypeName { get; set; }

        public string LayerNumber { get; set; }

        public Guid LayerTypeId { get; set; }

        public LayerType LayerType { get; set; }

        public string Weight { get; set; }

        public string MaterialName { get; set; }

        public override string ToString()
        {
            // For example, Id 3 and Name Top give "3 Top".
            return $"{Id} {Name}";
        }
    }
}
