/*
 * A component-pin violation whose type label is the localized resource text for voltage underload,
 * read on every access.
 */
namespace PDNAnalyzer.DataModel
{
    using Properties;

    internal class VoltageUnderLoadViolation : ComponentPinModelViolation
    {
        /// <inheridoc />
        public override string ViolationType
        {
            get
            {
                return Resources.Violation_VoltageUnderLoad;
            }
        }
    }
}
