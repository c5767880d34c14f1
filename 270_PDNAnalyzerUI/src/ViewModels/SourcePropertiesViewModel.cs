/*
 * Backs the properties dialog of a source component and adds the list of device types the user may
 * choose. The shared property logic comes from the base class. This class marks the component as a
 * source and narrows a fixed device-type table according to the current DeviceType.
 */
using Melnotro.Data.Dimensional;
using Infrastructure.Messaging.Interfaces;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.UI.Extensions;
using PDNAnalyzer.UI.Infrastructure.Validation;
using PDNAnalyzer.UI.Properties;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace PDNAnalyzer.UI.ViewModels
{
    public class SourcePropertiesViewModel : BaseComponentPropertiesViewModel
    {
        /// <summary>
        /// Template of the four source device types with their display text. SourceDevices copies
        /// it before removing entries, so the template always keeps all four.
        /// </summary>
        private readonly Dictionary<DeviceType, string> sourceDevices = new Dictionary<DeviceType, string>()
                                                                        {
                                                                            { DeviceType.VoltageSource, Resource.PDNAnalyzer_VoltageSource },
            
                                                                            { DeviceType.LinearVoltageRegulator, Resource.PDNAnalyzer_VRMLinear },
                                                                            { DeviceType.SMPSVoltageRegulator, Resource.PDNAnalyzer_VRMSMPS },
                                                                            { DeviceType.SMPSSenseVoltageRegulator, Resource.PDNAnalyzer_VRMSMPSSense },
                                                                        };

        public SourcePropertiesViewModel(
            Brush borderBrush,
            IPDNARepository repository, 
            IMessenger messenger, 
            IComponentPinDataModel[] componentPinDataModels, 
            INetworkDataModel network,
            IPDNADocument document) 
            : base(borderBrush, repository, messenger, componentPinDataModels, network, document)
        {
        }

        public Dictionary<DeviceType, string> SourceDevices
        {
            get
            {
                // A fresh copy is made on each get, so removals never touch the template and each
                // read reflects the current DeviceType.
                var devices = this.sourceDevices.ToDictionary(x => x.Key, x => x.Value);

                // For a VRM device, VoltageSource is dropped and only the regulator types remain
                // to choose from. In the else branch CanChangeDeviceType runs the same IsVRMDevice
                // test and is false, so the regulator entries are removed and VoltageSource is the
                // only choice.
                if (DeviceType.IsVRMDevice())
                {
                    devices.Remove(DeviceType.VoltageSource);
                }
                else
                {
                    if (CanChangeDeviceType)
                    {
                        devices.Remove(DeviceType.VoltageSource);
                    }
                    else
                    {
                        devices.Remove(DeviceType.LinearVoltageRegulator);
                        devices.Remove(DeviceType.SMPSVoltageRegulator);
                        devices.Remove(DeviceType.SMPSSenseVoltageRegulator);
                    }
                }

                return devices;
            }
        }

        public override bool IsSourceComponent => true;

        /// <summary>
        /// Switching the device type is offered only when the device is already a VRM device, that
        /// is, only among the regulator types.
        /// </summary>
        public bool CanChangeDeviceType => DeviceType.IsVRMDevice();
    }
}
