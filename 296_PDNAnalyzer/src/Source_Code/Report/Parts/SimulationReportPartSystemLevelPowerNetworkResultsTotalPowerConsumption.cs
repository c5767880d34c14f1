/*
 * Replaces the total power consumption marker in the report with the text the data unit returns
 * for this simulator.
 */
namespace PDNAnalyzer.Source_Code.Report.Parts
{
    using PDNA.DataModel;
    using PDNAnalyzer.Source_Code.Report.ReportDataUnits;

    public class SimulationReportPartSystemLevelPowerNetworkResultsTotalPowerConsumption : SimulationReportPartBase
    {
        public const string InReportSignatureValue = "signature96t0879g09870gj0m_ReportSignature_SystemLevelPowerNetworkResults_TotalPowerConsumption";


        #region Insert
        //--------------------------------------------------------------------------------
        public static bool Insert(SimulatorManager simulator, ref string htmlReport) {
            // The returned text is written as is, with no formatting here, and the method always
            // reports success.
            string valuePassFail = DataUnitReportSystemLevelPowerNetworkResultsTotalPowerConsumption.GetPower(simulator);
            ReportUtils.ReplaceSignature(ref htmlReport, InReportSignatureValue, valuePassFail);

            return true;
        }
        #endregion
    }
}
