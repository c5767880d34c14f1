/*
 * Plain holder for five double values, each a settable property with no logic.
 */
namespace PDNA.DataModel;

public class LinearVRMStatusValues
{
    public double V2 { get; set; }

    public double Sm { get; set; }

    public double Vin { get; set; }

    public double VRef { get; set; }

    public double VSet { get; set; }
}
