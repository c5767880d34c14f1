/*
 * A via violation whose type label is the localized resource text for a failed via with excessive
 * current, with no density involved.
 */
namespace PDNAnalyzer.DataModel
{
    using Properties;

    internal class ExcessiveOldViaCurrentViolation : OldViaViolation
    {
        /// <inheridoc />
        public override string ViolationType
        {
            get
            {
                return Resources.Violation_FailedViaExcessiveCurrent;
            }
        }
    }
}
