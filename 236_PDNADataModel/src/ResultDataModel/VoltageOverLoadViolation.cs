/*
 * Violation types for component-pin models: under- and over-voltage at loads, excessive current,
 * excessive pin current and excessive power dissipation. Each type only returns its display label.
 * The pin-current type also keeps the detail result of the offending pin.
 */
namespace PDNA.DataModel.ResultDataModel
{
    class VoltageUnderLoadViolation : CompPinModelViolation
    {
        public override string GetViolationType()
        {
            return "Load Underload Voltage";
        }
    }
    class VoltageOverLoadViolation : CompPinModelViolation
    {
        public override string GetViolationType()
        {
            return "Load Overload Voltage";
        }
    }
    class ExcessiveCurrentViolation : CompPinModelViolation
    {
        public override string GetViolationType()
        {
            return "Excessive Current";
        }
    }
    class ExcessivePinCurrentViolation : CompPinModelViolation
    {
        /// <summary>
        /// Identifies which pin exceeded its limit, in addition to the component result held by the
        /// base class.
        /// </summary>
        public PinDetailResult PinDetailResult { get; set; }
        public override string GetViolationType()
        {
            return "Excessive Pin Current";
        }
    }
    class ExcessivePowerViolation : CompPinModelViolation
    {
        public override string GetViolationType()
        {
            return "Excessive Power Dissipation";
        }
    }
}
