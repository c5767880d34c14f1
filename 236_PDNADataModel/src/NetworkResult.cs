/*
 * Collects the results of one analysed power network. The constructor turns each component model
 * of the network, and each regulator passed in, into the matching result object. It then runs that
 * object's analysis on the shared pin results. From the stored results it derives a total power
 * consumption and keeps the net results whose net the network contains. The pass checks and typed
 * queries read that stored list afterwards.
 */
using System.Collections.Generic;
using System.Linq;

using PDNA.DataModel.ResultDataModel;

namespace PDNA.DataModel
{
    public class NetworkResult
    {
        private readonly List<CompPinResult> compPinModelResults;

        public NetworkModel Network { get; private set; }

        public double PowerConsumption { get; set; }
        public IEnumerable<NetResult> NetResults { get; private set; }

        public IEnumerable<CompPinResult> CompPinModelResults => compPinModelResults;

        /// <summary>
        /// This uses a type test, so subclasses of T match as well; results come back in
        /// construction order, in a new list.
        /// </summary>
        public List<T> GetAllResultsByTypes<T>() where T : CompPinResult
        {
            List<T> results = new List<T>();
            foreach (var result in compPinModelResults)
            {
                if (result is T typeResult)
                {
                    results.Add(typeResult);
                }
            }
            return results;
        }

        /// <summary>
        /// DeviceType picks the result class. For regulators, Network.IsSource decides whether the
        /// model is treated as a source or as a load. Passive devices and any type not listed yield
        /// null, which the constructor drops.
        /// </summary>
        private CompPinResult CalculateResultForPinModel(CompPinModel pinModel)
        {
            CompPinResult result = null;
            switch (pinModel.DeviceType)
            {
                case DeviceType.VoltageSource:
                    result = new VoltageSourceResult((BatterySourceModel)pinModel);
                    break;
                case DeviceType.LinearVRM:
                    if (Network.IsSource(pinModel))
                    {
                        result = new LinearVRMSourceResult((LinearVRMModel)pinModel);

                    }
                    else
                    {
                        result = new LinearVRMLoadResult((LinearVRMModel)pinModel);
                    }

                    break;
                case DeviceType.SMPSVRM:
                    if (Network.IsSource(pinModel))
                    {
                        result = new SwitchedModeVRMSourceResult((SwitchedModeVRMModel)pinModel);

                    }
                    else
                    {
                        result = new SwitchedModeVRMLoadResult((SwitchedModeVRMModel)pinModel);
                    }
                    break;
                case DeviceType.SMPSVRMSense:
                    if (Network.IsSource(pinModel))
                    {
                        result = new SwitchedModeSenseVRMSourceResult((SwitchedModeSenseVRMModel)pinModel);

                    }
                    else
                    {
                        result = new SwitchedModeSenseVRMLoadResult((SwitchedModeSenseVRMModel)pinModel);
                    }
                    break;
                case DeviceType.ICCurrent:
                    result = new CurrentLoadResult((CurrentLoadModel)pinModel);
                    break;
                case DeviceType.Resistor:
                    result = new ResistorLoadResult((ResisterLoadModel)pinModel);
                    break;
                case DeviceType.SeriesElement:
                    result = new SeriesElementResult((SeriesElementModel)pinModel);
                    break;
                case DeviceType.Passive:
                    break;
            }

            return result;
        }
        public NetworkResult(NetworkModel network, System.Collections.Generic.IEnumerable<VirtualPinResult> pinResults,
            System.Collections.Generic.IEnumerable<VoltageRegulatorModel> vrmsInNetwork, System.Collections.Generic.IEnumerable<NetResult> allNetResults)
        {
            Network = network;
            compPinModelResults = new List<CompPinResult>();

            List<CompPinModel> models = new List<CompPinModel>();
            models.AddRange(network.PinModels);
            models.AddRange(vrmsInNetwork);
            // Network pin models are handled before the regulators passed in, so
            // compPinModelResults keeps that order.
            foreach (var pinModel in models)
            {
                var result = CalculateResultForPinModel(pinModel);
                if (result != null)
                {
                    result.AnalyzeResult(pinResults);
                    // The ID is assigned only after AnalyzeResult, so it is not set while the
                    // analysis runs.
                    result.ID = network.GetID(pinModel);
                    compPinModelResults.Add(result);
                }
            }

            // deal with source output current
            double outputSourcePower = System.Linq.Enumerable.Sum(System.Linq.Enumerable.Select(compPinModelResults.Where(x => x is SourceResult).Cast<SourceResult>(), x => x.CalculateOutputPower()));

            // deal with the VRM output power
            double outputRegulatorPower = System.Linq.Enumerable.Sum(System.Linq.Enumerable.Select(compPinModelResults.Where(x => x is VRMLoadResult).Cast<VRMLoadResult>(), x => x.ActuralPower));

            // deal with the current source ( as there is no power sorce representation)
            // add their power to result only if negatiive ( i.e. they are power source)
            double outputCurrentPower = System.Linq.Enumerable.Sum(System.Linq.Enumerable.Select(System.Linq.Enumerable.Where(System.Linq.Enumerable.Cast<CurrentLoadResult>(compPinModelResults.Where(x => x is CurrentLoadResult)), x => x.IsNegativeCurrentLoad()), x => x.ActualCurrent * x.ActualAverageVoltage));

            // Source power counts as positive, regulator load power is subtracted, and current
            // loads with negative current are added back. Each absolute value applies to a whole
            // sum, not to each item. Example: sources 5 W, regulator loads 3.6 W and a negative
            // current load of 0.5 W give 5 - 3.6 + 0.5 = 1.9 W.
            PowerConsumption = System.Math.Abs(outputSourcePower) - System.Math.Abs(outputRegulatorPower) + System.Math.Abs(outputCurrentPower);

            // This is a deferred LINQ query. It runs again, calling FindNetObjectByName, each time
            // NetResults is enumerated, and it reflects later changes to allNetResults.
            NetResults = System.Linq.Enumerable.Where(allNetResults, x => network.FindNetObjectByName(x.Net) != null);
        }

        public bool IsPassCritieria()
        {
            // Net results are checked only after every component result has passed; an empty list
            // passes.
            if (System.Linq.Enumerable.All(compPinModelResults, x => x.IsPassCritieria()))
            {
                return System.Linq.Enumerable.All(NetResults, x => x.IsPassCritieria());
            }

            return false;
        }

        public IEnumerable<CompPinResult> GetAllNotPassed()
        {
            // This covers component results only, not net results, and is evaluated lazily on each
            // enumeration.
            return System.Linq.Enumerable.Where(compPinModelResults, x => !x.IsPassCritieria());
        }
    }
}
