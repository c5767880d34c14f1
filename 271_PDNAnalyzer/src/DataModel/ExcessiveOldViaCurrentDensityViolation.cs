/*
 * A via violation whose type label is the localized resource text for a failed via with excessive
 * current density.
 */
namespace PDNAnalyzer.DataModel
{
    using Properties;

    internal class ExcessiveOldViaCurrentDensityViolation : OldViaViolation
    {
        /// <inheridoc />
        public override string ViolationType
        {
            get
            {
                return Resources.Violation_FailedViaExcessiveCurrentDensity;
            }
        }
    }
}
