/*
 * Holds one iteration's state for a switched-mode regulator: input voltages V0 and V1, output
 * voltage V2 and current I2, input current I1, and its step size SmForI1.
 */
using System;

namespace PDNA.DataModel
{
    public class SwitchedModeVRMStatusValues
    {
        public double V2 { get; set; }
        public double I2 { get; set; }
        public double V1 { get; set; }
        public double V0 { get; set; }
        public double SmForI1 { get; set; }
        public double I1 { get; set; }

        /// <summary>
        /// Input current by power balance is output power divided by input voltage times
        /// efficiency, taken as a magnitude. Equal input voltages return 0 rather than dividing by
        /// zero.
        /// </summary>
        public static double CalculateI1(SwitchedModeVRMStatusValues status, double efficiency)
        {
            if (status.V1 != status.V0)
            {
                return Math.Abs(status.V2 * status.I2 / ((status.V1 - status.V0) * efficiency));
            }
            else
            {
                return 0;
            }
        }

        public override string ToString()
        {
            return $"V0 {V0}, V1 {V1}, V2 {V2}, I1 {I1}, I2 {I2}, SmForI1 {SmForI1}";
        }
    }
}
