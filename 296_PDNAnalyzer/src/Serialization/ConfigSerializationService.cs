/*
 * Turns a simulation template file into a power network on a SimulatorManager. LoadFromFile builds
 * a new simulator for the given board and fills it through the same import that ImportConfigFile
 * runs on an existing simulator. The import checks that the template names the same board file and
 * adds one NetworkModel. It resolves the network's ground and power nets, traces power nets from
 * source to load, and attaches source, load and passive pin models before copying conductor
 * settings. Components named in the template are found by designator; an optional unique ID only
 * chooses among several parts that share that designator.
 */
using System.Linq;
using PDNA.DataModel;
using PDNAnalyzer.Data;
using PDNAnalyzer.Source_Code;
using PCB;
using System;
using System.IO;
using System.Collections.Generic;

namespace PDNAnalyzer.Serialization
{
    internal class ConfigSerializationService : IConfigSerializationService
    {
        public SimulatorManager LoadFromFile(string fileName, IPCB_Board board)
        {
            return LoadFromFileV0(fileName, board);
        }

        public bool ImportConfigFile(SimulatorManager simulator, string fileName)
        {
            return ImportConfigFileV0(simulator, fileName);
        }

        /// <summary>
        /// Accepts either a bare designator or a four-part string split on '|', taking the first
        /// part as the unique ID and the fourth as the designator. For example, "A1|x|y|U3" gives
        /// ID "A1" and designator "U3", while a three-part string or one starting with '|' is
        /// matched whole as a designator. Returns null when no component has the designator and the
        /// single match when there is one. With several matches it returns the one whose UniqueID
        /// equals the parsed ID, or the first match when none does.
        /// </summary>
        private ComponentObject GetComponentObjectFromTemlateString(IEnumerable<ComponentObject> components, string templateString)
        {
            var designator = templateString;
            var uniqueID = "";
            if (templateString.IndexOf('|') > 0)
            {
                var items = templateString.Split('|');
                if (items.Count() == 4)
                {
                    uniqueID = items[0];
                    designator = items[3];
                }
            }
            var foundComponent = components.Where(x => x.Designator == designator);
            if (foundComponent == null || foundComponent.Count() == 0)
            {
                return null;
            }
            if (foundComponent.Count() == 1)
            {
                return foundComponent.ElementAt(0);
            }
            foreach (var component in foundComponent)
            {
                if (component.UniqueID == uniqueID)
                {
                    return component;
                }
            }
            return foundComponent.ElementAt(0);
        }

        /// <summary>
        /// Builds a model only when both components and both nets are resolved; any missing piece
        /// gives null, which the caller skips. The power terminal pairs the power net with the
        /// power component and power pins, and the ground terminal pairs the ground net with the
        /// ground component and ground pins.
        /// </summary>
        private CompPinModel CreatePinModel(IEnumerable<ComponentObject> components, IEnumerable<NetObject> nets, PinModelTemplate template, bool isSource, NetObject powerNet, NetObject groundNet)
        {
            var powerComp = GetComponentObjectFromTemlateString(components, template.PowerComponent);
            var groundComp = GetComponentObjectFromTemlateString(components, template.GroundComponent);
            if (powerComp != null && groundComp != null && powerNet != null && groundNet != null)
            {
                PowerGroundCompPinModel model = null;
                if (isSource)
                {
                    // A source becomes a battery model that uses the template's minimum DC voltage
                    // as its voltage and its maximum resistance as its resistance, and keeps the
                    // current limits as criteria.
                    var batteryModel = new BatterySourceModel
                    {
                        VoltageParameter = template.SourceProperties.MinDCVoltage,
                        ResistanceParameter = template.SourceProperties.MaxResistance,
                        MaxCurrentCriteria = template.SourceProperties.MaxDCCurrent,
                        MaxPowerPinsCurrentCriteria = template.SourceProperties.MaxPinCurrent,
                        MaxGndPinsCurrentCriteria = template.SourceProperties.MaxGndPinCurrent
                    };
                    model = batteryModel;
                }
                else
                {
                    // UseCurrent selects a constant-current load set from the maximum DC current;
                    // otherwise a resistor load is set from the minimum resistance. Both keep the
                    // minimum DC voltage as a criterion and set the maximum voltage criterion to
                    // zero.
                    if (template.LoadProperties.UseCurrent)
                    {
                        var loadModel = new CurrentLoadModel();
                        loadModel.LoadCurrentParameter = template.LoadProperties.MaxDCCurrent;
                        loadModel.MinVoltageCriteria = template.LoadProperties.MinDCVoltage;
                        loadModel.MaxVoltageCriteria = 0;
                        model = loadModel;
                    }
                    else
                    {
                        var loadModel = new ResisterLoadModel();
                        loadModel.ResistanceParameter = template.LoadProperties.MinResistance;
                        loadModel.MinVoltageCriteria = template.LoadProperties.MinDCVoltage;
                        loadModel.MaxVoltageCriteria = 0;
                        model = loadModel;
                    }
                }
                model.PowerTerminal = TerminalModelUtils.CreateTerminalModel(powerNet, powerComp, template.PowerPins);
                model.GroundTerminal = TerminalModelUtils.CreateTerminalModel(groundNet, groundComp, template.GroundPins);
                return model;
            }
            return null;
        }

        /// <summary>
        /// Unlike pin models, a passive uses one component for both terminals and finds its nets by
        /// exact name in the given list; a missing component or net gives null.
        /// </summary>
        private PassiveModel CreatePassiveModelFromTemplate(IEnumerable<ComponentObject> components, IEnumerable<NetObject> nets, PassiveModelTemplate template)
        {
            var comp = GetComponentObjectFromTemlateString(components, template.PinModel.PowerComponent);
            var powerNet = nets.FirstOrDefault(x => x.Name == template.PinModel.PowerNet);
            var groundNet = nets.FirstOrDefault(x => x.Name == template.PinModel.GroundNet);
            if (comp != null && powerNet != null && groundNet != null)
            {
                PassiveModel model = new PassiveModel();
                model.PowerTerminal = TerminalModelUtils.CreateTerminalModel(powerNet, comp, template.PinModel.PowerPins);
                model.GroundTerminal = TerminalModelUtils.CreateTerminalModel(groundNet, comp, template.PinModel.GroundPins);
                model.Enable = template.Enable;
                model.Resistance = template.Resistance;
                return model;
            }
            return null;
        }

        /// <summary>
        /// Returns false only when the template fails to load, and true otherwise, even if no net
        /// or model could be resolved.
        /// </summary>
        private bool ImportConfigFileV0(SimulatorManager simulator, string fileName)
        {
            var template = SimulateTemplate.LoadFromFile(fileName);
            var board = simulator.Board;
            if (template == null)
            {
                return false;
            }
            // Only the file names are compared, ignoring case, so a board of the same name in
            // another folder is accepted, while any other board throws.
            if (!string.Equals(Path.GetFileName(template.BoardFile), Path.GetFileName(board.GetState_FileName()), StringComparison.OrdinalIgnoreCase))
            {
                throw new Exception($"The template is used for {Path.GetFileName(template.BoardFile)}, can't not apply to {Path.GetFileName(board.GetState_FileName())}");
            }
            // The network is added to the simulator before it is filled, so it stays there even
            // when none of the template's nets resolve.
            var model = new NetworkModel();
            simulator.Networks.Add(model);
            var sourceNet = simulator.GetNetObject(template.SourcePowerNet);
            var loadNet = simulator.GetNetObject(template.LoadPowerNet);
            var groundNet = simulator.GetNetObject(template.GroundNet);
            if (groundNet != null)
            {
                model.AddGroundNet(groundNet);
            }
            // With only a source net, the network holds that single power net and takes its name.
            if (sourceNet != null)
            {
                model.AddPowerNet(sourceNet);
                model.Name = sourceNet.Name;
            }
            // When the load is on a different net, the power nets are replaced by the chain of
            // nets that NetPathFinder links from source to load. The ground net and any ignored
            // nets are left out of the search, so the path cannot run through them.
            if (sourceNet != null && loadNet != null && loadNet != sourceNet)
            {
                model.ClearPowerNets();
                var ignoreNetNames = new System.Collections.Generic.List<string>();
                ignoreNetNames.Add(template.GroundNet);
                if (template.IgnoreNets != null)
                {
                    ignoreNetNames.AddRange(template.IgnoreNets);
                }

                var netFinder = new NetPathFinder(simulator.Nets.Where(x => !ignoreNetNames.Contains(x.Name)), simulator.Components);
                foreach (var net in netFinder.GetConnectPath(sourceNet, loadNet))
                {
                    model.AddPowerNet(net);
                }
                // Passives found along the path are added automatically only when the template
                // lists no passive groups; otherwise the groups further down supply them.
                if (template.PassiveGroups == null)
                {
                    var passives = netFinder.RetreivePassivesInfo(sourceNet, loadNet);
                    foreach (var list in passives.Values)
                    {
                        foreach (var passiveModel in list)
                        {
                            model.PinModels.Add(passiveModel);
                        }
                    }
                }
            }

            // The source uses the source net and every load uses the load net, each against the
            // template's ground net; models whose parts do not resolve are dropped without error.
            var sourcePinModel = CreatePinModel(simulator.Components, simulator.Nets, template.SourceModel, true, sourceNet, groundNet);
            if (sourcePinModel != null)
            {
                model.PinModels.Add(sourcePinModel);
            }
            foreach (var load in template.LoadModels)
            {
                var loadModel = CreatePinModel(simulator.Components, simulator.Nets, load, false, loadNet, groundNet);
                if (loadModel != null)
                {
                    model.PinModels.Add(loadModel);
                }
            }
            //get conductivity
            if (template.ConductivitySettings != null)
            {
                simulator.Settings.Conductors.ConductivitySettings = template.ConductivitySettings;
            }
            // A zero or negative thickness leaves the simulator's current via wall thickness
            // unchanged.
            if (template.ViaWallThickness > 0)
            {
                simulator.Settings.Conductors.ViaWallThickness = template.ViaWallThickness;
            }
            // Empty groups are skipped, and each entry in a group becomes its own PassiveModel,
            // resolved by component and net names.
            if (template.PassiveGroups != null)
            {
                foreach (var group in template.PassiveGroups)
                {
                    if (group.Count <= 0)
                    {
                        continue;
                    }
                    var groupPowerNet = group[0].PinModel.PowerNet;
                    var groupGroundNet = group[0].PinModel.GroundNet;
                    foreach (var item in group)
                    {
                        var pNet = simulator.GetNetObject(item.PinModel.PowerNet);
                        var gNet = simulator.GetNetObject(item.PinModel.GroundNet);
                        var passiveModel = CreatePassiveModelFromTemplate(simulator.Components, simulator.Nets, item);
                        if (passiveModel != null)
                        {
                            model.PinModels.Add(passiveModel);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Creates a simulator bound to the board and imports into it. A failed load returns null,
        /// and the board-name exception passes through. A blank simulator name is replaced by the
        /// file name without its extension, so "main_rail.cfg" gives "main_rail".
        /// </summary>
        private SimulatorManager LoadFromFileV0(string fileName, IPCB_Board board)
        {
            var simulator = new SimulatorManager(board);
            if (ImportConfigFileV0(simulator, fileName))
            {
                if (string.IsNullOrWhiteSpace(simulator.Name))
                {
                    simulator.Name = Path.GetFileNameWithoutExtension(fileName);
                }
                return simulator;
            }
            return null;
        }
    }
}
