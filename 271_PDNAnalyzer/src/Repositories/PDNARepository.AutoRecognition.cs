/*
 * Sets per-load DC voltage criteria from a network's drop-limit setting, reports nominal and
 * minimum expected voltages, and runs automatic topology recognition for a document. Recognition
 * gathers schematic nets and net classes. It then splits the document's DC nets into power and
 * ground sets by name, and grows both sets by walking chains of series elements outward, removing
 * classified components from a shared working list. Whatever remains is sorted into sources,
 * regulators, resistors and passives, and the typed map plus the net sets go to
 * TopologyBuilder.Build. The settings setters replace designator and keyword lists, which are
 * later turned into anchored regexes where '*' matches digits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.sdk.interfaces;
using Autofac;
using System.Text.RegularExpressions;
using PCB;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.Contracts.Services;
using PDNAnalyzer.Contracts.Services.PDNA;
using PDNAnalyzer.DataModel;
using PDNAnalyzer.Helpers;
using PDNAnalyzer.UI.Infrastructure;

namespace PDNAnalyzer.Repositories
{
    public partial class PDNARepository : IPDNARepository, IDisposable, ISimulationLogger
    {
        #region Public members

        #region DropLimits

        /// <summary>
        /// Stores the drop-limit kind, then recomputes the min and max criteria of every load pin
        /// from the highest nominal voltage among the network's power nets, so that one rail
        /// voltage sets the band for all loads.
        /// </summary>
        public void SetDropLimitKind(IPDNADocument pdnaDocument, INetworkDataModel model, DropLimits value)
        {
            ((NetworkDataModel)model).DcDropLimitKind = value;
            var voltage = model.PowerNets.Max(x => x.NominalVoltage);
            foreach (var load in model.ComponentPins.Where(x => x.IsLoad(model)))
            {
                SetDcDropLimitForDevice(model, load, voltage);
            }
            MarkDocumentAsModifiedIfRequired(pdnaDocument);
        }

        /// <summary>
        /// Sets a symmetric band around the nominal voltage for power/ground load pins; other pin
        /// types are left alone. Example: 3.3 V with FivePercents gives a drop of 0.165, so min
        /// 3.135 and max 3.465. Custom uses the network's stored DcDropLimit as an absolute amount
        /// rather than a fraction.
        /// </summary>
        private void SetDcDropLimitForDevice(INetworkDataModel model, IComponentPinDataModel load, double nominalVoltage)
        {
            if (load is not PowerGroundLoadComponentPinDataModel loadModel)
            {
                return;
            }

            // Any kind not handled below leaves the drop at zero, so min and max both equal the
            // nominal voltage.
            var dropLimits = 0.0;

            switch (model.DcDropLimitKind)
            {
                case DropLimits.Custom:
                    dropLimits = model.DcDropLimit;
                    break;
                case DropLimits.ThreePercents:
                    dropLimits = Math.Abs(nominalVoltage * 0.03);
                    break;
                case DropLimits.FivePercents:
                    dropLimits = Math.Abs(nominalVoltage * 0.05);
                    break;
                case DropLimits.TenPercents:
                    dropLimits = Math.Abs(nominalVoltage * 0.10);
                    break;
            }

            // Both bounds are taken as magnitudes, so a negative nominal voltage still yields
            // positive criteria.
            loadModel.MinVoltageCriteria = Math.Abs(nominalVoltage - dropLimits);
            loadModel.MaxVoltageCriteria = Math.Abs(nominalVoltage + dropLimits);
        }

        /// <summary>
        /// Stores a custom absolute drop and lowers only each load's minimum criterion to nominal
        /// minus that drop; maximum criteria keep their earlier values. Nominal here comes from
        /// GetNominalVoltage, so battery sources and VRMs count too, unlike in SetDropLimitKind.
        /// Example: 5 V nominal with 0.25 gives 4.75.
        /// </summary>
        public void SetDcDropLimit(IPDNADocument document, INetworkDataModel network, double value)
        {
            ((NetworkDataModel)network).DcDropLimit = value;
            foreach (var load in network.ComponentPins.Where(componentPin => componentPin.IsLoad(network)))
            {
                if (load is PowerGroundLoadComponentPinDataModel loadModel)
                {
                    // GetNominalVoltage is evaluated again for every load, and the drop is read
                    // back from the network after the assignment above.
                    loadModel.MinVoltageCriteria = Math.Abs(GetNominalVoltage(document, network) - network.DcDropLimit);
                }
            }
            MarkDocumentAsModifiedIfRequired(document);
        }

        /// <summary>
        /// Starts from the highest power-net nominal minus DcDropLimit, floored at zero, then
        /// lowers it to the smallest MinVoltageCriteria among power/ground loads. Example: nets at
        /// 5 V with a limit of 0.5 give 4.5, and a load whose criterion is 4.2 brings the result to
        /// 4.2. With no power nets the start value is 0.
        /// </summary>
        public double GetMinimumExpectedVoltage(IPDNADocument document, INetworkDataModel network)
        {
            double value = network.PowerNets.Any() ? network.PowerNets.Max(net => net.NominalVoltage) : 0;

            value = Math.Max(0, value - network.DcDropLimit);

            foreach (var load in network.ComponentPins.Where(componentPin => componentPin.IsLoad(network)))
            {
                if (load is PowerGroundLoadComponentPinDataModel loadModel)
                {
                    if (value > loadModel.MinVoltageCriteria)
                        value = loadModel.MinVoltageCriteria;
                }
            }
            return value;
        }

        /// <summary>
        /// Takes the highest of three candidates: power-net nominal voltages, battery source
        /// voltages and the voltages of the VRMs that GetVRMsForNetwork returns. The start is 0
        /// when there are no power nets, so only positive source or VRM voltages raise it. Example:
        /// nets at 3.3 V and a VRM at 5 V give 5.
        /// </summary>
        public double GetNominalVoltage(IPDNADocument document, INetworkDataModel network)
        {
            double value = network.PowerNets.Any() ? network.PowerNets.Max(net => net.NominalVoltage) : 0;

            foreach (var source in network.ComponentPins.Where(componentPin => componentPin.IsSource(network)))
            {
                if (source is BatterySourceDataModel sourceModel)
                {
                    if (sourceModel.Voltage > value)
                        value = sourceModel.Voltage;
                }
            }

            foreach (var vrm in GetVRMsForNetwork(document, network))
            {
                if (vrm.Voltage > value)
                    value = vrm.Voltage;
            }

            return value;
        }

        /// <summary>
        /// Reads the stored criterion; pins that are not power/ground loads report 0 rather than a
        /// limit.
        /// </summary>
        public double GetMinExpectedVoltage(IPDNADocument document, IComponentPinDataModel load)
        {
            if (load is PowerGroundLoadComponentPinDataModel loadModel)
                return loadModel.MinVoltageCriteria;
            return 0;
        }

        /// <summary>
        /// Same rule as the minimum: the stored maximum criterion, or 0 for any other pin type.
        /// </summary>
        public double GetMaxExpectedVoltage(IPDNADocument document, IComponentPinDataModel load)
        {
            if (load is PowerGroundLoadComponentPinDataModel loadModel)
                return loadModel.MaxVoltageCriteria;
            return 0;
        }

        #endregion DropLimits

        #region DocumentTopology

        /// <summary>
        /// Runs only power-net detection, not component recognition, with isStartupDetection raised
        /// for its duration. The finally block lowers the flag even when detection throws, and
        /// read-only documents are left untouched.
        /// </summary>
        public async Task LoadDCNetworkSettingsAsync(IPDNADocument document)
        {
            // The fixed 100 ms delay comes first, so even a read-only document returns only after
            // it.
            await Task.Delay(100);

            if (document.IsReadOnly)
                return;

            isStartupDetection = true;
            try
            {
                var project = DxpHelper.GetProjectByDocumentName(this.board);

                var schematics = DxpHelper.GetSchematicDocuments(project);

                // Loading Cross Hierarchy Data
                Dictionary<string, HashSet<string>> SchematicDocumentsToNetsMap = new Dictionary<string, HashSet<string>>();
                // The empty map is passed in here and then handed on to detection together with
                // the returned nets.
                var availableNets = GetAvailableSchNets(project, schematics, SchematicDocumentsToNetsMap);

                // Loading NetClasses
                Dictionary<string, HashSet<string>> netclassTonets = GetNetClassesToNetMap(document);

                TryDetectPowerNets(document, availableNets, netclassTonets, SchematicDocumentsToNetsMap);
            }
            finally
            {
                isStartupDetection = false;
            }
        }


        /// <summary>
        /// Runs the full recognition pipeline on a working copy of the components, removing each
        /// group as it is classified so that later stages see only what is left. Series elements
        /// are found before power components, so nets beyond inductors have already joined the
        /// power and ground sets that the later stages test against.
        /// </summary>
        public async Task TryDetectTopology(IPDNADocument document)
        {
            await Task.Delay(100);

            if (document.IsReadOnly)
                return;

            this.AnalyticsMonitor.TrackFeature("DefinedAutomatically");

            var project = DxpHelper.GetProjectByDocumentName(this.board);
            var schematics = DxpHelper.GetSchematicDocuments(project);
            //storing component in hashtable associated with schematic documents
            Dictionary<string, HashSet<string>> schematicDocumentsToNetsMap = new Dictionary<string, HashSet<string>>();
            var availableNets = GetAvailableSchNets(project, schematics, schematicDocumentsToNetsMap);
            Dictionary<string, HashSet<string>> netclassTonets = GetNetClassesToNetMap(document);

            // A separate list, so the removals below do not touch document.Components.
            List<IComponentDataModel> componentsToRecognize = document.Components.ToList();
            // Runs before the net sets below are read from document.AvailableNets.
            TryDetectPowerNets(document, availableNets, netclassTonets, schematicDocumentsToNetsMap);


            //Power and ground nets discovered from the document's DC nets
            var powerNets = new HashSet<string>(
                (from x in document.AvailableNets
                 where x.IsDcNet && !this.IsGroundNet(x.Name)
                 select x.Name),
                StringComparer.InvariantCultureIgnoreCase);
            // Ground nets come from ground names alone, whether or not the net is DC, while
            // ground-named DC nets are kept out of the power set. Both sets compare names
            // case-insensitively.
            var gndNets = new HashSet<string>(
                (from x in document.AvailableNets
                 where !powerNets.Contains(x.Name) && this.IsGroundNet(x.Name)
                 select x.Name),
                StringComparer.InvariantCultureIgnoreCase);

            // The copy is built without a comparer argument, so it uses the default case-sensitive
            // string comparison; this is the set the series walks grow.
            var detectedPowerNets = new HashSet<string>(powerNets);
            // Maps each ground-side net to the ground net its chain starts from; every plain
            // ground net starts as its own root.
            var groundNetsSequence = new Dictionary<string, string>();

            foreach (string netName in gndNets)
            {
                groundNetsSequence.Add(netName, netName);
            }

            //write for component
            Dictionary<DeviceType, IList<IComponentDataModel>> typedComponents = new Dictionary<DeviceType, IList<IComponentDataModel>>();

            //Direct connected Inductors to Gnd
            var directInductorsToGnd = this.TryIdentifyDirectConnectedSeriesElementsToGnd(document.AutoRecognitionSettings,
                componentsToRecognize, gndNets, groundNetsSequence);
            // Ground-side series elements leave the working list here but get no DeviceType entry
            // of their own in this method.
            directInductorsToGnd.ForEach(x => componentsToRecognize.Remove(x));


            //Direct connected InductorsSeriesDP
            var directInductors = this.TryDetectSeriesElements(document.AutoRecognitionSettings, componentsToRecognize, detectedPowerNets, false);
            AddTypedComponents(typedComponents, directInductors, DeviceType.SeriesElement, componentsToRecognize);

            // Every net on a power-side series element becomes a power net, so a net behind an
            // inductor is treated as power too.
            foreach (var pin in directInductors.SelectMany(x => x.Pins))
            {
                detectedPowerNets.Add(pin.NetName);
            }

            //Checking rest of the series of ground elements
            this.TryDetectSeriesElementsConnectedSequentiallyToGround(document.AutoRecognitionSettings, componentsToRecognize,
                directInductorsToGnd, gndNets, groundNetsSequence);


            //Checking rest of the series of power elements
            directInductors =
                TryDetectSeriesElementsConnectedSequentiallyToPower(document.AutoRecognitionSettings, componentsToRecognize,
                    directInductors, detectedPowerNets);

            // directInductors now holds only the elements returned by the power walk. The ground
            // walk just before it types nothing and only extends gndNets and groundNetsSequence.
            AddTypedComponents(typedComponents, directInductors, DeviceType.SeriesElement, componentsToRecognize);

            //Removing series elements from net sets
            var netToRemove = new List<string>();
            // A net reached by both the power and ground walks counts as ground only and is
            // dropped from the power set before component detection.
            foreach (string powNet in detectedPowerNets)
            {
                if (gndNets.Contains(powNet))
                    netToRemove.Add(powNet);
            }
            foreach (string toRemove in netToRemove)
            {
                detectedPowerNets.Remove(toRemove);
            }

            // Only components left after the series stages are considered, tested against the
            // final power and ground sets.
            var powerComponents = this.TryDetectPowerComponents(componentsToRecognize, detectedPowerNets, gndNets);
            AddTypedComponents(typedComponents, TryDetectSourceComponent(document.AutoRecognitionSettings, powerComponents),
                DeviceType.VoltageSource, powerComponents);

            var vrmComponents = TryDetectVrmComponents(document, powerComponents, detectedPowerNets);
            // Regulator candidates are taken out of powerComponents and then classified as
            // switching, sense or linear regulators in that order, all from the shared
            // vrmComponents list.
            powerComponents = powerComponents.Except(vrmComponents).ToList();

            AddTypedComponents(typedComponents, TryDetectSMPSVRM(vrmComponents, gndNets), DeviceType.SMPSVoltageRegulator, vrmComponents);
            AddTypedComponents(typedComponents, TryDetectSenseVRM(document, vrmComponents), DeviceType.SMPSSenseVoltageRegulator,
                vrmComponents);
            AddTypedComponents(typedComponents, TryDetectLinearVRM(vrmComponents, detectedPowerNets), DeviceType.LinearVoltageRegulator,
                vrmComponents);

            // All regulator candidates go back in, so the steps below see them again alongside the
            // other power components.
            powerComponents.AddRange(vrmComponents);
            // Keeps the components whose designators match none of the capacitor masks; components
            // that match a mask are dropped.
            powerComponents = FilterComponentByIgnoreSettings(document, powerComponents);

            // Resistors are typed from the filtered list, and then the whole filtered list is also
            // typed as Passive.
            AddTypedComponents(typedComponents, TryDetectResistors(document, powerComponents), DeviceType.Resistor, null);
            AddTypedComponents(typedComponents, powerComponents, DeviceType.Passive, null);

            // Build receives the typed map, the grown power set and the ground-root map; the
            // gndNets set itself is not passed.
            TopologyBuilder.Build(document, this, typedComponents, detectedPowerNets, groundNetsSequence);

            MarkDocumentAsModifiedIfRequired(document);

            // Reports how many networks the document holds after building.
            this.AnalyticsMonitor.TrackValue("CountOfAutodefined", document.Networks.Count());
        }

        /// <summary>
        /// The cast requires the concrete AutoRecognitionSettings type, and any other
        /// implementation throws InvalidCastException; the same holds for every setter below.
        /// </summary>
        public void SwitchAutoRecognitionUsePowerPortState(IAutoRecognitionSettings settings, bool enabled)
        {
            ((AutoRecognitionSettings)settings).UsePowerPort = enabled;
        }


        public void SwitchAutoRecognitionUseSupplyNetState(IAutoRecognitionSettings settings, bool enabled)
        {
            ((AutoRecognitionSettings)settings).UseSupplyNet = enabled;
        }

        public void SwitchAutoRecognitionUseNetNameState(IAutoRecognitionSettings settings, bool enabled)
        {
            ((AutoRecognitionSettings)settings).UseNetName = enabled;
        }

        /// <summary>
        /// Replaces the whole mask list with the given items in their order, so an empty collection
        /// leaves it empty. The list setters below use the same clear-then-copy pattern.
        /// </summary>
        public void SetAutoRecognitionNetMasks(IAutoRecognitionSettings settings, IEnumerable<string> collection)
        {
            var dm = (AutoRecognitionSettings)settings;
            dm.NetNameMasks.Clear();
            foreach (var s in collection)
                dm.NetNameMasks.Add(s);
        }

        public void SetAutoRecognitionResistorDesignators(IAutoRecognitionSettings settings, IEnumerable<string> collection)
        {
            var dm = (AutoRecognitionSettings)settings;
            dm.ResistorDesignators.Clear();
            foreach (var s in collection)
                dm.ResistorDesignators.Add(s);
        }

        public void SetAutoRecognitionDefaultConnectorsDesignators(IAutoRecognitionSettings settings, IEnumerable<string> collection)
        {
            var dm = (AutoRecognitionSettings)settings;
            dm.DefaultConnectorsDesignators.Clear();
            foreach (var s in collection)
                dm.DefaultConnectorsDesignators.Add(s);
        }

        /// <summary>
        /// These masks are the ones FilterComponentByIgnoreSettings turns into its regex.
        /// </summary>
        public void SetAutoRecognitionCapacitors(IAutoRecognitionSettings settings, IEnumerable<string> collection)
        {
            var dm = (AutoRecognitionSettings)settings;
            dm.Capacitors.Clear();
            foreach (var s in collection)
                dm.Capacitors.Add(s);
        }

        public void SetAutoRecognitionInductorsDesignators(IAutoRecognitionSettings settings, IEnumerable<string> collection)
        {
            var dm = (AutoRecognitionSettings)settings;
            dm.InductorsDesignators.Clear();
            foreach (var s in collection)
                dm.InductorsDesignators.Add(s);
        }

        public void SetAutoRecognitionCustomSeriesDesignators(IAutoRecognitionSettings settings, IEnumerable<string> collection)
        {
            var dm = (AutoRecognitionSettings)settings;
            dm.CustomSeriesDesignators.Clear();
            foreach (var s in collection)
                dm.CustomSeriesDesignators.Add(s);
        }

        public void SetAutoRecognitionVRMKeywords(IAutoRecognitionSettings settings, IEnumerable<string> collection)
        {
            var dm = (AutoRecognitionSettings)settings;
            dm.VRMKeywords.Clear();
            foreach (var s in collection)
                dm.VRMKeywords.Add(s);
        }

        /// <summary>
        /// Builds one alternation regex from masks: each mask is escaped, every '*' becomes a digit
        /// group, and each mask is anchored so it must match the whole designator. Example, when
        /// specialCharacters holds neither letters nor '*': masks C* and CAP give ^C(\d+)$|^CAP$,
        /// which matches C12 but not C1A.
        /// </summary>
        private string GetSearchExpression(IEnumerable<string> items)
        {
            var result = string.Empty;
            foreach (var item in items)
            {
                var newItem = this.ReplaceSpecialSymbols(item);
                result = result + "^" + newItem.Replace("*", "(\\d+)") + "$|";
            }

            // Removes the separator after the last alternative; with no items the result stays
            // empty.
            result = result.TrimEnd('|');

            return result;
        }


        /// <summary>
        /// Prefixes each listed character with a backslash so the mask text matches literally. This
        /// runs before the '*' replacement, so the inserted digit group is not escaped.
        /// </summary>
        private string ReplaceSpecialSymbols(string input)
        {
            foreach (var specialChar in this.specialCharacters)
            {
                input = input.Replace(specialChar, "\\" + specialChar);
            }
            return input;
        }

        /// <summary>
        /// ignoredComponents collects the components whose designator matches none of the capacitor
        /// masks, and that set is what is returned. Repeated references are kept only once by the
        /// HashSet.
        /// </summary>
        private IList<IComponentDataModel> FilterComponentByIgnoreSettings(IPDNADocument document, IList<IComponentDataModel> powerComponents)
        {
            HashSet<IComponentDataModel> ignoredComponents = new HashSet<IComponentDataModel>();

            var res = this.GetSearchExpression(document.AutoRecognitionSettings.Capacitors);

            foreach (var util in powerComponents)
            {
                // Matching ignores case, and with IgnorePatternWhitespace any unescaped whitespace
                // or '#' in a mask is read as pattern syntax, not as text.
                if (!Regex.IsMatch(util.Designator, res, RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace))
                {
                    ignoredComponents.Add(util);
                }
            }

            return ignoredComponents.ToList();
        }

        /// <summary>
        /// Starts from the known power nets plus the nets of each direct element, walks outward and
        /// returns only the newly found elements. Every net met along the way is merged back into
        /// the caller's powerNets set, and the found elements are removed from components.
        /// </summary>
        private IList<IComponentDataModel> TryDetectSeriesElementsConnectedSequentiallyToPower(IAutoRecognitionSettings settings, IList<IComponentDataModel> components,
            IList<IComponentDataModel> directComponents, HashSet<string> powerNets)
        {
            var result = new List<IComponentDataModel>();
            // Elements removed during one walk are gone from components, so the next walk cannot
            // find them again.
            var checkedNets = new HashSet<string>(powerNets);
            foreach (var component in directComponents)
            {
                foreach (var pin in component.Pins)
                {
                    checkedNets.Add(pin.NetName);
                }

                this.GetConnectedSequentiallyElement(settings, components, component, checkedNets, result);
            }

            checkedNets.ForEach(n => powerNets.Add(n));

            return result;
        }

        /// <summary>
        /// Does the same walk for the ground side and also labels each net it reaches with the root
        /// ground net of the direct element it came from. Example: in GND1–L1–N1–L2–N2, N1 and N2
        /// are labelled GND1 because both are pins of L2. A direct element with nothing beyond it
        /// has its far net added to gndNets but not labelled, and existing labels are never
        /// overwritten.
        /// </summary>
        private void TryDetectSeriesElementsConnectedSequentiallyToGround(IAutoRecognitionSettings settings, IList<IComponentDataModel> components, IList<IComponentDataModel> directComponents,
            HashSet<string> gndNets, Dictionary<string, string> gndNetsSequence)
        {
            var checkedNets = new HashSet<string>(gndNetsSequence.Keys);
            foreach (var component in directComponents)
            {
                var connectedNextComponentList = new List<IComponentDataModel>();
                var sequence = string.Empty;
                foreach (var pin in component.Pins)
                {
                    checkedNets.Add(pin.NetName);
                    // If the element touches several labelled nets, the label of the last such pin
                    // wins.
                    if (gndNetsSequence.ContainsKey(pin.NetName))
                        sequence = gndNetsSequence[pin.NetName];
                }

                this.GetConnectedSequentiallyElement(settings, components, component, checkedNets, connectedNextComponentList);

                // An element touching no labelled net still has its walk run and its nets added to
                // gndNets, but nothing gets labelled.
                if (string.IsNullOrEmpty(sequence)) continue;

                foreach (var pin in connectedNextComponentList.SelectMany(x => x.Pins))
                {
                    if (!gndNetsSequence.ContainsKey(pin.NetName))
                        gndNetsSequence.Add(pin.NetName, sequence);
                }
            }

            checkedNets.ForEach(n => gndNets.Add(n));

        }

        /// <summary>
        /// Depth-first walk outward from the component through series elements. Each found element
        /// is removed from the shared component list before recursing, so no element is visited
        /// twice and the walk ends. Elements at every depth are added to the result, because the
        /// recursive calls pass it on. Every found element also has its nets marked in checkedNets.
        /// </summary>
        private void GetConnectedSequentiallyElement(IAutoRecognitionSettings settings, IList<IComponentDataModel> components, IComponentDataModel component, HashSet<string> checkedNets
            , IList<IComponentDataModel> result = null)
        {
            // In the calls from this file, the component's nets were already added to checkedNets,
            // so the search covers all of its pins.
            var procNets =
                new HashSet<string>(
                    component.Pins.Where(p => checkedNets.Contains(p.NetName)).Select(x => x.NetName));

            var directConnectedComponentsToGround = this.TryDetectSeriesElements(settings, components, procNets, false);
            directConnectedComponentsToGround.ForEach(c => components.Remove(c));

            foreach (var otherSideComponent in directConnectedComponentsToGround)
            {
                foreach (var pin in otherSideComponent.Pins)
                {
                    checkedNets.Add(pin.NetName);
                }

                //add list of component connected to next stage (power or ground sequentially)
                result?.Add(otherSideComponent);

                //Call recursion
                this.GetConnectedSequentiallyElement(settings, components, otherSideComponent, checkedNets, result);
            }
        }

        #endregion DocumentTopology

        #endregion Public members
    }
}
