using System;
using System.Linq;
using PDNA.DataModel;
using PDNAnalyzer.Data;
using PDNAnalyzer.Source_Code;

namespace PDNAnalyzer.WPF.ViewModel.ResultTables
{
    public partial class ResultTableNetworkDetailsListOfViolations
    {
        /// <summary>
        /// The network's violations, numbered (this constructor was not in the tree; written from
        /// its caller, the report, and the table's line helpers): the components that fail their
        /// criteria, then for each of the network's nets the copper whose current density passes
        /// its layer's limit and the failed vias, each with the data model's violation text.
        /// </summary>
        public ResultTableNetworkDetailsListOfViolations(SimulatorManager simulator, NetworkModel network, string tableId)
            : base(simulator, tableId)
        {
            Header = new Line("#", "Violation", "Object", "Ref Des");

            NetworkResult networkResult = simulator.SimulateResult.GetNetworkResult(network);
            int counter = 0;
            foreach (CompPinResult cpresult in networkResult.GetAllNotPassed())
            {
                AddViolationLineForCompPinResult(simulator, ++counter, cpresult, cpresult.ModelType + " criteria not met");
            }

            foreach (var netResult in networkResult.NetResults)
            {
                foreach (var violation in netResult.NonViaViolations ?? Enumerable.Empty<PDNA.DataModel.ResultDataModel.NonViaViolation>())
                {
                    JsonResultChild child = simulator.SimulateResult.JsonResult.GetAllChildrenByNet(netResult.Net, true, false)
                        .FirstOrDefault(x => String.Equals(x.Layer, violation.Layer, StringComparison.InvariantCultureIgnoreCase));
                    if (child != null)
                        AddViolationLineForJsonResultChild(simulator, ++counter, child, violation.X, violation.Y, violation.GetViolationType());
                }
                foreach (var via in netResult.FailedVias ?? Enumerable.Empty<ViaResult>())
                {
                    bool excessiveCurrent = via.MaxCurrentCriteria != 0 && via.Current > via.MaxCurrentCriteria;
                    string description = excessiveCurrent ? new PDNA.DataModel.ResultDataModel.ExcessiveViaCurrentViolation().GetViolationType()
                        : new PDNA.DataModel.ResultDataModel.ExcessiveViaCurrentDensityViolation().GetViolationType();
                    AddViolationLineForCsvViaResultItem(simulator, ++counter, via, description);
                }
            }
        }
    }
}
