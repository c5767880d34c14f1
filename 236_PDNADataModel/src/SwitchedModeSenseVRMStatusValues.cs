/*
 * Adds sense values to the switched-mode regulator status, together with a step rule for V2.
 */
namespace PDNA.DataModel
{
    public class SwitchedModeSenseVRMStatusValues : SwitchedModeVRMStatusValues
    {
        /// <summary>
        /// On the first step V2 is VSet. After that it is VSet plus the previous V2 minus VSense
        /// (VSh - VSl), e.g. VSet 1.0, previous V2 1.0, VSh 0.98 and VSl 0 give 1.02.
        /// </summary>
        public static double CalculateV2(SwitchedModeSenseVRMStatusValues status, SwitchedModeSenseVRMStatusValues oldStatus)
        {
            if (oldStatus == null)
            {
                return status.VSet;
            }
            else
            {
                return status.VSet + oldStatus.V2 + status.VSl - status.VSh;
            }
        }


        public double VSet { get; set; }
        public double VSh { get; set; }
        public double VSl { get; set; }

        public double SmForV2 { get; set; }
        public double ChangeRateV2 { get; set; }

        public override string ToString()
        {
            return string.Format("V0 {0}, V1 {1}, V2 {2}, I1 {3}, I2 {4}, SmForI1 {5}, SmForV2 {6}, VSet {7} VSh {8} VSl {9}, ChangeRateV2 {10}, VSense = {11}",
                V0, V1, V2, I1, I2, SmForI1, SmForV2, VSet, VSh, VSl, ChangeRateV2, (VSh - VSl));
        }

    }
}
