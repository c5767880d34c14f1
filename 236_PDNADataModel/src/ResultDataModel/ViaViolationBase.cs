/*
 * Base for via violations, carrying the failed via's result.
 */
namespace PDNA.DataModel.ResultDataModel
{
    public abstract class ViaViolationBase : PdnaViolation
    {
        public ViaResult ViaDetailResult { get; set; }
    }
}
