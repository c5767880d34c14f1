/*
 * Via violation whose fixed type label reports excessive total current on a failed via.
 */
namespace PDNA.DataModel.ResultDataModel
{
    public class ExcessiveViaCurrentViolation : ViaViolationBase
    {
        public override string GetViolationType()
        {
            return "Failed Via: Excessive Current";
        }
    }
}
