/*
 * Violation found away from vias. It records the layer, the X, Y, Z position, and the actual and
 * allowed current density, and it reports a fixed type label.
 */
namespace PDNA.DataModel.ResultDataModel
{
    public class NonViaViolation : PdnaViolation
    {
        public string Layer { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public double ActualCurrentDensity { get; set; }
        public double MaxCurrentDensity { get; set; }

        public override string GetViolationType()
        {
            return "Excessive Current Density";
        }

    }
}
