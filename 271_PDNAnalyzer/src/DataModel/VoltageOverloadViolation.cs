/*
 * A component-pin violation whose type label is the localized resource text for voltage overload,
 * read on every access.
 */
namespace PDNAnalyzer.DataModel
{
    using Properties;

    internal class VoltageOverLoadViolation : ComponentPinModelViolation
    {
        /// <inheridoc />
        public override string ViolationType
        {
            get
            {
                return Resources.Violation_VoltageOverLoad;
            }
        }
    }
}
