namespace CRLib.PCB
{
    using CLib;

    internal class PCBDimension : PCBAbstractDimension
    {
        public PCBDimension(PCBLayer layer, int tag) : base(layer, tag)
        {
        }

        /// <summary>
        /// [OPTIONAL]
        /// </summary>
        public int? InfoTag { get; set; }

        /// <summary>
        /// [OPTIONAL]
        /// Dimension line display switch
        /// </summary>
        public bool? DimensionConnect { get; set; }

        /// <summary>
        /// To change a text size/font of a dimension 
        ///	refer Font number defined by .FON and FON-NUM(_LAYER-TECHNOLOGY). 
        ///	When FON-NUM is not specified, the same text size is used 
        ///	even if FON-NUM is specified in Design Rule. 
        /// When FON-NUM is changed in Design Rule, 
        ///	the value is applied regardless of presence of Font number. 
        /// To change Font, specify Font number in the data of Dimension end Arc.
        /// </summary>
        public Dimension Geometry { get; set; }

        /// <summary>
        /// Throws when Geometry is not set.
        /// </summary>
        public override CoordRect Rect()
        {
            return Geometry.Rect();
        }

        public override string ToString()
        {
            // Geometry is null-checked here, but Text and Str are not.
            return $"Dimension '{Geometry?.Text.Str.String}'";
        }
    }
}
