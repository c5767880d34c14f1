/*
 * A component-pin violation whose type label is the localized resource text for excessive current,
 * read on every access.
 */
namespace PDNAnalyzer.DataModel
{
    using Properties;

    internal class ExcessiveCurrentViolation : ComponentPinModelViolation
    {
        /// <inheridoc />
        public override string ViolationType
        {
            get
            {
                return Resources.Violation_ExcessiveCurrent;
            }
        }
    }
}
