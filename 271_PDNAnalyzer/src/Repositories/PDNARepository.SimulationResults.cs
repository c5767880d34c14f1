/*
 * Part of the repository that seeds and damps per-regulator iteration state for an iterative
 * power-network simulation, and records simulation output in the document's results model. The
 * Reset methods clear a regulator's IterationHistory and push one starting status; the Adjust
 * methods later compare the newest status with the one before it and limit how far voltage or
 * current may move in one step. Dispatch to the linear, sense or switched-mode variant happens by
 * pattern matching on the regulator's interface, followed by a cast to the concrete data model
 * class. The remaining methods append pin, via, mesh, net and violation results, filter
 * current-density peaks, and sum power consumption.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.Contracts.Services;
using PDNAnalyzer.DataModel;
using PDNAnalyzer.DataModel.Objects;
using PDNAnalyzer.DataModel.Results;
using PDNAnalyzer.DataModel.Violations;
using PDNAnalyzer.Helpers;
using PDNAnalyzer.Properties;
using PDNAnalyzer.UI.Infrastructure;

namespace PDNAnalyzer.Repositories
{
    /// <summary>
    /// Repository interacts with the PDN portion of the melnotro data (APP MODEL)
    /// </summary>
    public partial class PDNARepository : IPDNARepository, IDisposable, ISimulationLogger
    {
        /// <summary>
        /// Adjusts the Iteration history status for the next simulation so there is no wild changes in the voltage and current
        /// </summary>
        /// <param name="document"></param>
        /// <param name="regulator"></param>
        public void AdjustIterateStatusForNextSimulation(IPDNADocument document, IVoltageRegulatorDataModel regulator)
        {
            // The sense case is tested before the general switched-mode case, so a regulator
            // matching both interfaces gets the sense handling; a regulator matching none is left
            // untouched.
            switch (regulator)
            {
                case ILinearVoltageRegulatorDataModel linear:
                    AdjustLinearVrmStatus(linear);
                    return;
                case ISwitchedModeSenseVRMDataModel sense:
                    AdjustSenseVrmStatus(sense);
                    return;
                case ISwitchedModeVRMDataModel switched:
                    AdjustVrmStatus(switched);
                    return;
            }
        }

        /// <summary>
        /// Limits the change in input current I1 between the last two iterations to at most
        /// SmForI1. Example: old I1 = 2, new I1 = 5, SmForI1 = 1 gives a jump of 3 &gt; 1, so I1
        /// becomes 2 + 1 * 1 = 3.
        /// </summary>
        private void AdjustVrmStatus(ISwitchedModeVRMDataModel switched)
        {
            SwitchedModeVoltageRegulatorDataModel voltageRegulator = (SwitchedModeVoltageRegulatorDataModel)switched;
            // With zero or one history entries there is no previous status to compare against, so
            // nothing is damped.
            if (voltageRegulator.IterationHistory.Count <= 1)
                return;
            SwitchedModeVRMStatus status = (SwitchedModeVRMStatus)voltageRegulator.IterationHistory[voltageRegulator.IterationHistory.Count - 1];
            SwitchedModeVRMStatus oldStatus = (SwitchedModeVRMStatus)voltageRegulator.IterationHistory[voltageRegulator.IterationHistory.Count - 2];
            // Math.Sign keeps the direction of the change while the step size is capped; a change
            // equal to the limit is left as is.
            if (Math.Abs(status.I1 - oldStatus.I1) > status.SmForI1)
                status.I1 = oldStatus.I1 + status.SmForI1 * Math.Sign(status.I1 - oldStatus.I1);
        }

        /// <summary>
        /// Damps output voltage V2 first, recomputes I1 from the damped V2 through the efficiency
        /// formula, then damps I1 against the previous I1, so the current reflects the
        /// already-limited voltage.
        /// </summary>
        private void AdjustSenseVrmStatus(ISwitchedModeSenseVRMDataModel sense)
        {
            SwitchedModeSenseVoltageRegulatorDataModel voltageRegulator = (SwitchedModeSenseVoltageRegulatorDataModel)sense;
            if (voltageRegulator.IterationHistory.Count <= 1)
                return;
            SwitchedModeSenseVRMStatus status = (SwitchedModeSenseVRMStatus)voltageRegulator.IterationHistory[voltageRegulator.IterationHistory.Count - 1];
            SwitchedModeSenseVRMStatus oldStatus = (SwitchedModeSenseVRMStatus)voltageRegulator.IterationHistory[voltageRegulator.IterationHistory.Count - 2];
            if (Math.Abs(status.V2 - oldStatus.V2) > status.SmForV2)
                status.V2 = oldStatus.V2 + status.SmForV2 * Math.Sign(status.V2 - oldStatus.V2);
            // I1 is recalculated here even when efficiency is disabled; the FixedCurrent
            // assignment at the end then overrides it.
            status.I1 = CalculateSwitchedModeVRMI1(status, voltageRegulator.Efficiency);
            if (Math.Abs(status.I1 - oldStatus.I1) > status.SmForI1)
                status.I1 = oldStatus.I1 + status.SmForI1 * Math.Sign(status.I1 - oldStatus.I1);
            // When efficiency modelling is off, the input current does not follow the output and
            // is forced to the configured FixedCurrent.
            if (voltageRegulator.EnableEfficiency)
                return;
            status.I1 = voltageRegulator.FixedCurrent;
        }

        /// <summary>
        /// Caps the change of V2 between iterations at Sm. Example: old V2 = 1.0, new V2 = 1.8, Sm
        /// = 0.5 gives V2 = 1.0 + 0.5 = 1.5.
        /// </summary>
        private void AdjustLinearVrmStatus(ILinearVoltageRegulatorDataModel linear)
        {
            LinearVoltageRegulatorDataModel voltageRegulator = (LinearVoltageRegulatorDataModel)linear;
            if (voltageRegulator.IterationHistory.Count <= 1)
                return;
            LinearVRMStatus status = (LinearVRMStatus)voltageRegulator.IterationHistory[voltageRegulator.IterationHistory.Count - 1];
            LinearVRMStatus oldStatus = (LinearVRMStatus)voltageRegulator.IterationHistory[voltageRegulator.IterationHistory.Count - 2];
            if (Math.Abs(status.V2 - oldStatus.V2) <= status.Sm)
                return;
            status.V2 = oldStatus.V2 + status.Sm * Math.Sign(status.V2 - oldStatus.V2);
        }

        /// <summary>
        /// Resets the iteration history of the given regulator
        /// </summary>
        /// <param name="regulator">the voltage regulator data model</param>
        private void ResetIterateStatus(IVoltageRegulatorDataModel regulator, Tuple<string, double>[] netNorminalVoltage, IEnumerable<IVoltageRegulatorDataModel> vrms)
        {
            // Same dispatch order as the adjust path; linear regulators need the list of
            // regulators to find their input voltage, while switched-mode ones need the nominal
            // net voltages.
            switch (regulator)
            {
                case ILinearVoltageRegulatorDataModel linear:
                    ResetLinearVrmStatus(linear, vrms);
                    return;
                case ISwitchedModeSenseVRMDataModel sense:
                    ResetSenseVrmStatus(sense, netNorminalVoltage);
                    return;
                case ISwitchedModeVRMDataModel switched:
                    ResetVrmStatus(switched, netNorminalVoltage);
                    return;
            }
        }

        /// <summary>
        /// Builds the first iteration status for a switched-mode regulator: output at its set
        /// Voltage, output current at half of MaxCurrentCriteria, input voltages taken from the
        /// nominal voltage table.
        /// </summary>
        private void ResetVrmStatus(ISwitchedModeVRMDataModel switched,
            Tuple<string, double>[] netNorminalVoltage)
        {
            SwitchedModeVoltageRegulatorDataModel voltageRegulator = (SwitchedModeVoltageRegulatorDataModel)switched;
            voltageRegulator.IterationHistory.Clear();

            SwitchedModeVRMStatus status = new SwitchedModeVRMStatus();

            status.V0 = 0;
            status.V1 = 0;
            // Half the maximum allowed current serves as the starting load estimate for the
            // output.
            status.I2 = switched.MaxCurrentCriteria / 2;
            status.V2 = switched.Voltage;

            // Input terminal voltages default to 0 when the net name is absent from the nominal
            // table; the lookup uses exact string equality on net names.
            Tuple<string, double> v1 = netNorminalVoltage.FirstOrDefault(x => x.Item1 == switched.InPlusTerminal.Net.Name);
            if (null != v1)
                status.V1 = v1.Item2;

            Tuple<string, double> v0 = netNorminalVoltage.FirstOrDefault(x => x.Item1 == switched.InMinusTerminal.Net.Name);
            if (null != v0)
                status.V0 = v0.Item2;

            // Input current must be computed after V1 and V0 are filled, because the efficiency
            // formula divides by their difference.
            status.I1 = switched.EnableEfficiency
                ? CalculateSwitchedModeVRMI1(status, switched.Efficiency)
                : switched.FixedCurrent;
            // A zero input current is replaced by a small positive value, so a regulator with zero
            // input voltage or zero fixed current still starts with a nonzero I1.
            if (Math.Abs(status.I1) < double.Epsilon)
                status.I1 = 0.000001;

            voltageRegulator.IterationHistory.Add(status);
        }

        /// <summary>
        /// Same seeding as the plain switched-mode reset, with sense voltages added: set and high
        /// sense start at the regulator voltage and low sense at 0.
        /// </summary>
        private void ResetSenseVrmStatus(ISwitchedModeSenseVRMDataModel sense,
            Tuple<string, double>[] netNorminalVoltage)
        {
            SwitchedModeSenseVoltageRegulatorDataModel voltageRegulator = (SwitchedModeSenseVoltageRegulatorDataModel)sense;
            voltageRegulator.IterationHistory.Clear();

            SwitchedModeSenseVRMStatus status = new SwitchedModeSenseVRMStatus();

            status.VSet = sense.Voltage;
            status.VSh = sense.Voltage;
            //remote sense 
            status.VSl = 0;
            status.V0 = 0;
            status.V1 = 0;
            status.I2 = sense.MaxCurrentCriteria / 2;
            // No previous status exists at reset, so CalculateSwitchedModeVRMV2 returns VSet and
            // the output starts at the set voltage.
            status.V2 = CalculateSwitchedModeVRMV2(status, null);

            Tuple<string, double> v1 = netNorminalVoltage.FirstOrDefault(x => x.Item1 == sense.InPlusTerminal.Net.Name);
            if (null != v1)
                status.V1 = v1.Item2;

            Tuple<string, double> v0 = netNorminalVoltage.FirstOrDefault(x => x.Item1 == sense.InMinusTerminal.Net.Name);
            if (null != v0)
                status.V0 = v0.Item2;

            status.I1 = sense.EnableEfficiency
                ? CalculateSwitchedModeVRMI1(status, sense.Efficiency)
                : sense.FixedCurrent;
            if (Math.Abs(status.I1) < double.Epsilon)
                status.I1 = 0.000001;

            voltageRegulator.IterationHistory.Add(status);
        }

        /// <summary>
        /// With a previous status, the new output is the set point corrected by the sense error:
        /// VSet + old V2 + VSl - VSh. Example: VSet = 1.0, old V2 = 1.05, VSl = 0.02, VSh = 1.02
        /// gives 1.05.
        /// </summary>
        private double CalculateSwitchedModeVRMV2(ISwitchedModeSenseVRMStatus status, ISwitchedModeSenseVRMStatus oldStatus)
        {
            if (null != oldStatus)
                return (status.VSet + oldStatus.V2 + status.VSl - status.VSh);
            else
                return (status.VSet);
        }

        /// <summary>
        /// Power balance across the regulator: input current equals output power divided by input
        /// voltage times efficiency. Example: V2 = 1, I2 = 10, V1 = 12, V0 = 0, efficiency = 0.9
        /// gives 10 / 10.8 ≈ 0.926. Equal input voltages return 0 to avoid dividing by zero; the
        /// result is always non-negative.
        /// </summary>
        private double CalculateSwitchedModeVRMI1(ISwitchedModeVRMStatus status, double efficiency)
        {
            if (Math.Abs(status.V1 - status.V0) > double.Epsilon)
                return Math.Abs((status.V2 * status.I2) / ((status.V1 - status.V0) * efficiency));
            else
                return 0.0;
        }

        /// <summary>
        /// Seeds a linear regulator with its input voltage from the network and V2 as the drop
        /// across it. Example: Vin = 5, Voltage = 3.3, VRef = 0 gives V2 = 1.7 and VSet = 3.3.
        /// </summary>
        private void ResetLinearVrmStatus(ILinearVoltageRegulatorDataModel linear,
            IEnumerable<IVoltageRegulatorDataModel> vrms)
        {
            LinearVoltageRegulatorDataModel voltageRegulator = (LinearVoltageRegulatorDataModel)linear;
            voltageRegulator.IterationHistory.Clear();

            LinearVRMStatus status = new LinearVRMStatus();

            // default Vin will be the source voltage or the other VRM output voltage                               
            double voltage = linear.Voltage;
            // Can throw when no source feeds the input network, so a reset of a linear regulator
            // aborts before its history gets a new entry.
            status.Vin = GetDefaultVinFromNetwork(linear, vrms);
            status.VRef = 0;
            status.V2 = (status.Vin - voltage) - status.VRef;
            status.VSet = voltage;
            
            voltageRegulator.IterationHistory.Add(status);
        }

        /// <summary>
        /// Looks first at battery sources among the input network's component pins and, if none
        /// exist, at regulators whose output network is the linear regulator's input network; in
        /// both cases the highest voltage wins.
        /// </summary>
        private double GetDefaultVinFromNetwork(ILinearVoltageRegulatorDataModel linear,
            IEnumerable<IVoltageRegulatorDataModel> vrms)
        {
            // return the first available source battery
            IBatterySourceDataModel[] sources = linear.InNetwork.ComponentPins.OfType<IBatterySourceDataModel>().ToArray();
            if (sources.Any())
            {
                // Several batteries on one net resolve to the highest voltage, not to the first
                // one listed.
                return sources.OrderByDescending(x => x.Voltage).First().Voltage;
            }
            // A null regulator list skips the second search and goes straight to the exception.
            if (null != vrms)
            {
                // return the voltage regulator which is in the same network
                var vrmsArray = vrms.Where(voltageRegulator => Equals(voltageRegulator.OutNetwork, linear.InNetwork)).ToArray();
                if (vrmsArray.Any())
                {
                    // return the biggest one
                    return vrmsArray.OrderByDescending(x => x.Voltage).First().Voltage;
                }
            }

            // Throws when neither a battery nor a feeding regulator is found.
            throw new Exception(Resources.CanNotFindDefaultVINforLinearVRMException);
        }

        /// <summary>
        /// Adds the pin simulation result to the simulation results.
        /// </summary>
        /// <param name="document">The PDN document.</param>
        /// <param name="targetPin">The target pin.</param>
        /// <param name="voltage">The simulated voltage.</param>
        /// <param name="current">The simulated current.</param>
        public void AddPinSimulationResult(IPDNADocument document, IPinDataModel targetPin, double voltage, double current)
        {
            ((SimulationResultsDataModel)document.SimulationResults).PinsResult.Add(new PinResultDataModel(
                targetPin,
                voltage,
                current));
        }

        /// <summary>
        /// Returns false with an empty working directory when the document cannot be simulated;
        /// otherwise creates the directory if needed and loads layer information before reporting
        /// success.
        /// </summary>
        private bool PrepareSimulationSource(IPDNADocument document, out string workingDirectory)
        {
            workingDirectory = string.Empty;
            
            if (!CanRunSimulation(document))
                return false;
            
            workingDirectory = CreateSimWorkingDirectoryIfRequired(document);
            GetLayersInfo(document);
            return true;
        }

        /// <summary>
        /// Sign unsigned dll
        /// </summary>
        /// <param name="filePath"></param>
        public void SignFile(String filePath)
        {
            // The DLL search path is reset in the finally block, so it is restored even when
            // signing throws.
            try
            {
                // Set the DLL search path before calling DLL methods
                PDNA.Common.NativeUtils.SetDllDirectory(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
                // Embed the cert
                PDNA.Common.NativeUtils.SignFile(filePath);
            }
            finally
            {
                // Always reset the DLL search path
                PDNA.Common.NativeUtils.SetDllDirectory(null);
            }
        }

        /// <summary>
        ///     Returns a collection of meshes found on document.
        ///     The behavior of this method is defined by the parameters use2dMesh and use3dMesh, you can include
        ///     2d, 3d or 2d and 3d meshes.
        ///     Constraints:
        ///     - you need to wait for a simulation process to complete
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="use2DLayers">if set to <c>true</c> [use2 d layers].</param>
        /// <param name="use3DLayers">if set to <c>true</c> [use3 d layers].</param>
        /// <returns></returns>
        public IEnumerable<IMeshItemResultDataModel> GetMeshItems(IPDNADocument document, bool use2DLayers,
            bool use3DLayers)
        {
            // An item is kept unless it is a 3D layer with use3DLayers false, or a 2D layer with
            // use2DLayers false; items that are neither 2D nor 3D are always returned.
            var meshItemResults = new List<IMeshItemResultDataModel>();

            // Count() and ElementAt() are evaluated against Children on each pass.
            for (int iMeshItem = 0; iMeshItem < document.SimulationResults.MeshResults.Children.Count(); iMeshItem++)
            {
                var meshItemResult = document.SimulationResults.MeshResults.Children.ElementAt(iMeshItem);
                if (!meshItemResult.IsLayer3D || (meshItemResult.IsLayer3D && use3DLayers))
                    if (!meshItemResult.IsLayer2D || (meshItemResult.IsLayer2D && use2DLayers))
                        meshItemResults.Add(meshItemResult);
            }

            return meshItemResults;
        }

        /// <summary>
        /// Adds the via result to the simulation results.
        /// </summary>
        /// <param name="document">The PDN document.</param>
        /// <param name="viaResultInfo">The via info to add.</param>
        /// <param name="position">The position.</param>
        /// <returns>The added via info.</returns>
        public IViaResultDataModel AddViaResult(IPDNADocument document, IViaResultInfo viaResultInfo, ObjectPosition position)
        {
            // Builds the via result from the raw info, adding pass criteria from settings: max
            // current from the drill-size interpolation and the configured max current density.
            var documentDataModel = (SimulationResultsDataModel)document.SimulationResults;
            IViaResultDataModel viaResult = new ViaResultDataModel()
            {
                Net = viaResultInfo.Net,
                LocationX = viaResultInfo.X,
                LocationY = viaResultInfo.Y,
                StartLayer = viaResultInfo.StartLayer,
                EndLayer = viaResultInfo.EndLayer,
                StartLayerVoltage = viaResultInfo.StartVoltage,
                EndLayerVoltage = viaResultInfo.EndVoltage,
                Current = viaResultInfo.Current,
                MaxCurrentDensity = viaResultInfo.CurrentDensity,
                ViaSize = viaResultInfo.HoleDiameter,
                MaxCurrentCriteria = GetMaxAvailableCurrentForDrill(document.SimulationSettings, viaResultInfo.HoleDiameter),
                MaxCurrentDensityCriteria = document.SimulationSettings.ViaMaxCurrentDensity,
                Position = position
            };
            // avoid duplicates
            if (documentDataModel.ViasResult.Contains(viaResult))
            {
                // On a duplicate, the freshly built object is returned and the stored one is left
                // unchanged; duplicates are judged by whatever equality ViaResultDataModel
                // defines.
                return viaResult;
            }

            documentDataModel.ViasResult.Add(viaResult);

            // The spatial cache is created lazily from the mesh bounding box, so MeshResults must
            // already exist when the first via is added.
            if (null == documentDataModel.ViasGeometryCache)
            {
                BoundingBox bb = documentDataModel.MeshResults.BoundingBox;
                documentDataModel.ViasGeometryCache = new GeometryCacheDataModel<IViaResultDataModel>(bb.DimensionX.Min,
                    bb.DimensionX.Max, 40, bb.DimensionY.Min, bb.DimensionY.Max, 40, bb.DimensionZ.Min, bb.DimensionZ.Max,
                    5);
            }

            documentDataModel.ViasGeometryCache.AddRect(position.BoundingBox, 1, viaResult);
            return viaResult;
        }

        /// <summary>
        /// Linearly interpolates allowed current between two reference via sizes and clamps the
        /// result to the range of the two reference currents. Example: sizes 10 and 20 with
        /// currents 1 and 2 give k = 0.1; drill 15 yields 1.5, drill 30 yields 3 clamped to 2,
        /// drill 5 yields 0.5 clamped to 1.
        /// </summary>
        private double GetMaxAvailableCurrentForDrill(ISimulationSettings settings, double drillSizeInMills)
        {
            double dx = settings.Via2Size - settings.Via1Size;
            // Equal reference sizes would make the slope divide by zero, so the first reference
            // current is used for every drill size.
            if(Math.Abs(dx) <= double.Epsilon)
            {
                return settings.Via1MaxCurrent;
            }
            double k = (settings.Via2MaxCurrent - settings.Via1MaxCurrent) / dx;

            return Math.Min(Math.Max((drillSizeInMills - settings.Via1Size) * k + settings.Via1MaxCurrent, Math.Min(settings.Via1MaxCurrent, settings.Via2MaxCurrent)), Math.Max(settings.Via1MaxCurrent, settings.Via2MaxCurrent));       
        }

        /// <summary>
        ///     Adds a mesh result to the simulation results associated to the simulation
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="project"></param>
        /// <param name="simulation"></param>
        /// <returns></returns>
        public IMeshResultsDataModel AddSimulationMeshResult(IPDNADocument document, string project, string simulation)
        {
            SimulationResultsDataModel simulationResults = (SimulationResultsDataModel)document.SimulationResults;
            // Creates the mesh results container only once; later calls return the existing one
            // and ignore the new project and simulation names.
            return simulationResults.MeshResults ?? (simulationResults.MeshResults = new MeshResultsDataModel(project, simulation));
        }

        /// <summary>
        ///     Adds a result mesh item to the collection of meshes
        /// </summary>
        /// <param name="meshResult">The mesh result.</param>
        /// <param name="meshItemResult">The mesh item result.</param>
        /// <returns></returns>
        public IMeshItemResultDataModel AddSimulationMeshItemResult(IMeshResultsDataModel meshResult,
            IMeshItemBaseResultDataModel meshItemResult)
        {
            MeshResultsDataModel result = (MeshResultsDataModel)meshResult;
            // A child with the same name, compared ordinally and case-sensitively, blocks the add
            // and the method returns null instead of an item.
            if (result.Children.Any(child => child.Name.Equals(meshItemResult.Name, StringComparison.Ordinal))) return null;
            
            MeshItemResultDataModel resultDataModel = new MeshItemResultDataModel(meshItemResult);
            result.Children.Add(resultDataModel);
            return resultDataModel;
        }

        /// <summary>
        /// Collects, per 2D mesh item, both the replacement values for abnormal current-density
        /// peaks and the original values at those indices, then writes back one of the two sets.
        /// </summary>
        public void FilterCurrentDensityNoise(IPDNADocument document, bool enableCurrentDensityNoiseFiltering)
        {
            Dictionary<IMeshItemResultDataModel, Dictionary<int, double>> filteredResults =
                new Dictionary<IMeshItemResultDataModel, Dictionary<int, double>>();
            Dictionary<IMeshItemResultDataModel, Dictionary<int, double>> results =
                new Dictionary<IMeshItemResultDataModel, Dictionary<int, double>>();

            foreach (IMeshItemResultDataModel dataModel in document.SimulationResults.MeshResults.Children)
            {
                // Only 2D layers are examined for noise peaks; other mesh items are left
                // untouched.
                if (!dataModel.IsLayer2D) continue;

                Dictionary<int, double> abnormalPeaks = FindAbnormalPeaks(dataModel as MeshItemResultDataModel);
                if(!abnormalPeaks.Keys.Any())
                    continue;

                Dictionary<int, double> newValues = new Dictionary<int, double>(abnormalPeaks.Count);
                // Items without peaks get no dictionary entries, so they are neither rewritten nor
                // have their bounds reset.
                filteredResults.Add(dataModel, newValues);

                Dictionary<int, double> originalValues = new Dictionary<int, double>(abnormalPeaks.Count);
                results.Add(dataModel, originalValues);

                foreach (int peakIndex in abnormalPeaks.Keys)
                {
                    originalValues.Add(peakIndex, dataModel.CurrentDensity[peakIndex]);

                    double filteredValue = abnormalPeaks[peakIndex];
                    newValues.Add(peakIndex, filteredValue);
                }
            }

            var resultsToUse = enableCurrentDensityNoiseFiltering ? filteredResults : results;

            foreach (
                MeshItemResultDataModel dataModel in resultsToUse.Keys.OfType<MeshItemResultDataModel>())
            {
                Dictionary<int, double> valuesToChange = resultsToUse[dataModel];
                foreach (int key in valuesToChange.Keys)
                {
                    dataModel.CurrentDensity[key] = valuesToChange[key];
                }

                // The density bounds are recomputed after the values change, so ranges used for
                // display or checks match the new data.
                dataModel.ResetCurrentDensityBounds();
            }
        }

        public INetResultDataModel AddNetSimulationResult(IPDNADocument document, string netName)
        {
            SimulationResultsDataModel simulationResults = (SimulationResultsDataModel)document.SimulationResults;
            NetResultDataModel resultDataModel = new NetResultDataModel(netName);
            // Failed vias are matched to the net case-insensitively and read from ViasResult at
            // call time, so vias must already be added for them to appear here.
            resultDataModel.FailedVias.AddRange(document.SimulationResults.ViasResult.Where(
                viaResult => string.Equals(viaResult.Net, netName, StringComparison.OrdinalIgnoreCase) && !viaResult.IsPassCriteria));
            simulationResults.NetsResult.Add(resultDataModel);
            return resultDataModel;
        }

        /// <summary>
        /// Gets the maximum current density.
        /// </summary>
        /// <param name="document">The PDN document.</param>
        /// <param name="child">Child.</param>
        /// <returns>Maximum Current Density</returns>
        public double GetMaxCurrentDensityByLayerType(IPDNADocument document, IMeshItemBaseResultDataModel child)
        {
            // A layer counts as internal if its LayerInfo says so or IsInternalLayer accepts it;
            // everything else uses the surface-layer limit.
            if ((null != child.LayerInfo && child.LayerInfo.IsInternalLayer) ||
                IsInternalLayer(child))
            {
                return document.SimulationSettings.InternalLayersMaxCurrentDensity;
            }
            else
            {
                return document.SimulationSettings.SurfaceLayersMaxCurrentDensity;
            }
        }

        /// <summary>
        ///     Sets the total power consumption in the document.
        /// </summary>
        /// <param name="document">The document.</param>
        public void SetTotalPowerConsumption(IPDNADocument document)
        {
            SimulationResultsDataModel results = (SimulationResultsDataModel)document.SimulationResults;
            // An empty networks result gives a total of 0.
            results.TotalPowerConsumption = results.NetworksResult.Select(
                networkResult => networkResult.PowerConsumption).Sum();
        }

        /// <summary>
        /// Records a current-density violation at one mesh vertex; badVertexDensityIndex indexes
        /// Vertices, whose entries supply X, Y and Z as elements 0, 1 and 2.
        /// </summary>
        public INonViaViolation AddNonViaViolation(INetResultDataModel netResult, IMeshItemResultDataModel child, int badVertexDensityIndex,
            double actualMaxCurrentDensity, double maxCurrentDensity)
        {
            NetResultDataModel resultDataModel = (NetResultDataModel)netResult;
            var violation = new NonViaViolation
            {
                ActualCurrentDensity = actualMaxCurrentDensity,
                MaxCurrentDensity = maxCurrentDensity,
                Layer = child.LayerOdbName,
                X = child.Vertices[badVertexDensityIndex][0],
                Y = child.Vertices[badVertexDensityIndex][1],
                Z = child.Vertices[badVertexDensityIndex][2]
            };

            resultDataModel.NonViaViolations.Add(violation);
            return violation;
        }

        /// <summary>
        /// A battery belongs to the network when any of the network's power nets equals the
        /// battery's power net; a regulator belongs when its output network equals the network; any
        /// other component type gives false.
        /// </summary>
        private bool IsSourceInNetwork(INetworkDataModel network, IComponentPinDataModel model)
        {
            switch (model)
            {
                case IBatterySourceDataModel battery:
                    return network.PowerNets.Any(net => net.Equals(battery.PowerNet));
                case IVoltageRegulatorDataModel voltageRegulator:
                    return voltageRegulator.OutNetwork.Equals(network);
                default:
                    return false;
            }
        }
    }
}
