/*
 * Converts a NetworkModel to a serializable record and back. FromObject turns the power and ground
 * net lists into NetObjectData arrays and picks a concrete pin-model record for each pin model by
 * its DeviceType. ToObject reverses this, rebuilding power nets, then ground nets, then pin models
 * through one shared update service.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using PDNA.DataModel;

namespace PDNAnalyzer.Serialization.Data
{
    [DataContract (Name = "NetworkModel")]
    class NetworkModelData
    {
        [DataMember] public string Name { get; set; }
        [DataMember] public NetObjectData[] PowerNets { get; set; }
        [DataMember] public NetObjectData[] GroundNets { get; set; }
        [DataMember] public CompPinModelData[] PinModels { get; set; }

        internal static NetworkModelData FromObject(NetworkModel network)
        {
            return new NetworkModelData
            {
                Name = network.Name,
                PowerNets = network.PowerNets.Select(x =>
                {
                    return NetObjectData.FromObject(x);
                }).ToArray(),
                GroundNets = network.GroundNets.Select(x =>
                {
                    return NetObjectData.FromObject(x);
                }).ToArray(),
                PinModels = network.PinModels.Select(x =>
                {
                    return CreatePinModelData(x);
                }).ToArray()
            };
        }
        /// <summary>
        /// Chooses the record type from DeviceType and casts the pin model to the matching class,
        /// so the cast throws InvalidCastException if DeviceType does not agree with the runtime
        /// type. Any DeviceType outside the five cases falls through to the exception below, so a
        /// new pin-model type needs its own case here.
        /// </summary>
        private static CompPinModelData CreatePinModelData(CompPinModel pinModel)
        {
                switch((DeviceType)(pinModel.DeviceType))
                {
                    case DeviceType.VoltageSource:
                        return BatterySourceModelData.FromObject((BatterySourceModel)pinModel);

                    case DeviceType.ICCurrent:
                        return CurrentLoadModelData.FromObject((CurrentLoadModel)pinModel);

                    case DeviceType.Resistor:
                        return ResisterLoadModelData.FromObject((ResisterLoadModel)pinModel);

                    case DeviceType.SeriesElement:
                        // SeriesElement is converted through a constructor rather than a
                        // FromObject factory, unlike the other four cases.
                        return new SeriesElementModelData((SeriesElementModel)pinModel);

                    case DeviceType.Passive:
                        return PassiveModelData.FromObject((PassiveModel)pinModel);
                }

                throw new Exception("Not supported pin model type");
            
        }
        internal NetworkModel ToObject(IPdnaObjectUpdateService updateService)
        {
            var network = new NetworkModel() { Name = Name};

            // The arrays are read without null checks, so a record with no PowerNets, GroundNets
            // or PinModels makes this throw.
            foreach (var data in this.PowerNets)
            {
                network.AddPowerNet(data.ToObject(updateService));
            }   

            foreach (var data in this.GroundNets)
            {
                network.AddGroundNet(data.ToObject(updateService));
            }   

            foreach (var data in this.PinModels)
            {
                // Pin models are appended straight to the list, while nets go through AddPowerNet
                // and AddGroundNet.
                network.PinModels.Add(data.ToObject(updateService));
            }

            return network;
        }
    }
}
