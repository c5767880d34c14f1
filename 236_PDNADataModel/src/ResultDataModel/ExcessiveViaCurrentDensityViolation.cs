/*
 * Via violation whose fixed type label reports excessive current density on a failed via.
 */
namespace PDNA.DataModel.ResultDataModel
{
    public class ExcessiveViaCurrentDensityViolation : ViaViolationBase
    {
        public override string GetViolationType()
        {
            return "Failed Via: Excessive Current Density";
        }

    }
}
