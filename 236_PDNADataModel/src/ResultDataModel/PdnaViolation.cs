/*
 * Root of all violation types; each subclass supplies its display label through GetViolationType.
 */
namespace PDNA.DataModel.ResultDataModel
{
    public abstract class PdnaViolation
    {
        public abstract string GetViolationType();
    }

}
