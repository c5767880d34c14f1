/*
 * Abstract violation base that ties a violation to the component-pin result it concerns.
 */
namespace PDNA.DataModel.ResultDataModel
{
    public abstract class CompPinModelViolation : PdnaViolation
    {
        public CompPinResult CompPinResult { get; set; }
    }
}
