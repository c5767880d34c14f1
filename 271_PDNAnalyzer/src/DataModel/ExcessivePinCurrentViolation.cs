/*
 * A component-pin violation for excessive pin current. Besides the inherited pin, it carries the
 * pin detail result, and it reports the matching localized label.
 */
namespace PDNAnalyzer.DataModel
{
    using Contracts.DataModel;

    using Properties;

    internal class ExcessivePinCurrentViolation : ComponentPinModelViolation
    {
        public IPinDetailResultDataModel PinDetail { get; set; }

        /// <inheridoc />
        public override string ViolationType
        {
            get
            {
                return Resources.Violation_ExcessivePinCurrent;
            }
        }
    }
}
