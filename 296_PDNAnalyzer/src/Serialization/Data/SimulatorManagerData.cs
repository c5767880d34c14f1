/*
 * Top-level record for a saved simulator. FromObject stamps FileVersion 1 and stores the board
 * file name, each network, a clone of the settings and each voltage regulator. ToObject rebuilds a
 * SimulatorManager around a given board. It restores the networks, links each regulator to them by
 * network name, and then clones the settings.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using PDNA.DataModel;
using PDNAnalyzer.Data.Settings;
using PDNAnalyzer.Source_Code;

namespace PDNAnalyzer.Serialization.Data
{
    [DataContract(Name = "SimulatorManager")]
    class SimulatorManagerData
    {
        [DataMember] public int FileVersion { get; set; }
        [DataMember] public string Name { get; set; }
        
        [DataMember] public string BoardFileName { get; set; }
        [DataMember] public NetworkModelData[] Networks { get; set; }
        [DataMember] public NetObjectData[] Nets { get; set; }
        [DataMember] public ComponentObjectData[] Components { get; set; }
        [DataMember] public VRMModelData[] VoltageRegulators { get; set; }
        [DataMember] public SimulationSettings Settings { get; set; }

        /// <summary>
        /// Any DeviceType other than the three VRM kinds ends at the exception. A DeviceType that
        /// disagrees with the runtime type makes the cast throw.
        /// </summary>
        private static VRMModelData CreateVRMModelData(VoltageRegulatorModel vrmModel)
        {
            switch ((DeviceType)vrmModel.DeviceType)
            {
                case DeviceType.LinearVRM:
                    return new LinearVRMModelData((LinearVRMModel)vrmModel);
                    
                case DeviceType.SMPSVRM:
                    return new SwitchedModeVRMModelData((SwitchedModeVRMModel)vrmModel);

                case DeviceType.SMPSVRMSense:
                    return new SwitchedModeSenseVRMModelData((SwitchedModeSenseVRMModel)vrmModel);
            }

            throw new Exception("Not supported vrm type");
        }

        internal static SimulatorManagerData FromObject(SimulatorManager simulator)
        {
            return new SimulatorManagerData
            {
                FileVersion = 1,
                Name = simulator.Name,
                BoardFileName = simulator.BoardFileName,
                Networks = simulator.Networks.Select(x =>
                    {
                        return NetworkModelData.FromObject(x);
                    }
                ).ToArray(),
                Settings = simulator.Settings.Clone(simulator),
                VoltageRegulators = simulator.VoltageRegulators.Select(x => 
                    {
                        return CreateVRMModelData(x);

                    }).ToArray()
            };
        }
        internal SimulatorManager ToObject(RT_PCB.IPCB_Board board)
        {
            var simulator = new SimulatorManager(board)
            {
                Name = Name
            };

            // One service holding this board's nets and components is shared by every network and
            // regulator restored below.
            var updateService = new PdnaObjectUpdateService(simulator.BoardInfo.Nets, simulator.BoardInfo.Components);
            
            // Networks must be restored before the regulators, because the loop below looks up
            // each regulator's in and out networks by name in simulator.Networks.
            foreach (NetworkModel network in Networks.Select(x => x.ToObject(updateService)))
            {
                simulator.Networks.Add(network);
            }

            foreach (var vrmData in this.VoltageRegulators)
            {
                var model = vrmData.ToObject(updateService) as VoltageRegulatorModel;

                // FirstOrDefault matches on name, so with duplicate network names the first one
                // wins, and a name that is not found leaves the link null.
                model.InNetwork = simulator.Networks.FirstOrDefault(x => x.Name == vrmData.InNetwork);
                model.OutNetwork = simulator.Networks.FirstOrDefault(x => x.Name == vrmData.OutNetwork);

                // A regulator whose in and out networks are both missing is dropped. One found
                // link is enough to keep it.
                if (model.InNetwork != null || model.OutNetwork != null)
                {
                    simulator.VoltageRegulators.Add(model);
                }
            }

            // A record without settings keeps the settings the new SimulatorManager already has.
            if(this.Settings != null)
            {
                simulator.Settings = Settings.Clone(simulator);
            }

            return simulator;
        }
    }
}
