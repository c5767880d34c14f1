/*
 * Loads a pin-settings XML file and turns its items into a schematic info object. Property items
 * ending in ".symbolicname" become symbolic names in the model, device items become device
 * entries, and a mappings reference sets the path. Loading also creates a fresh provider bound to
 * that file, and later pin lookups use that provider.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TaskingPinMapper.Common;
using TaskingPinMapper.Model.InputModel.Tasking;
using TaskingPinMapper.TaskingAPI;

namespace TaskingPinMapper.Model.InputModel
{
    /// <summary>
    /// Class that represents input model
    /// </summary>
    public class PinMappingsManager
    {
        private TaskingProvider tskProvider;

        public TaskingProvider TskProvider { get { return tskProvider; } }

        public pinSettings LoadPinSettings(string filePath)
        {
            // A new provider is created on every load, so pins cached from an earlier file are
            // dropped. It is set before the file is read, so it exists even if deserialization
            // throws.
            tskProvider = new TaskingProvider();
            TskProvider.PinCfgFile = filePath;
            using (var reader = new StreamReader(filePath))
            {
                return reader.XmlDeserializeFromReader<pinSettings>();
            }
        }

        public SchInfo Transformation(pinSettings settings)
        {
            if (settings == null)
                throw new ArgumentNullException(nameof(settings));

            var schInfo = new SchInfo()
            {
                Devices = new List<DeviceInfo>(),
                Model = new SchModel()
            };
            // Items are handled in file order. If there are several mapping references, the last
            // one wins; items of any other type are skipped.
            foreach (var item in settings.Items)
            {
                if (item is propertySetting)
                {
                    ParseProperty(item as propertySetting, schInfo.Model);
                }
                else if (item is deviceSetting)
                {
                    AddDevice(item as deviceSetting, schInfo.Devices);
                }
                else if (item is pinMappingsRef)
                {
                    schInfo.TaskingPath = (item as pinMappingsRef).file;
                }
            }
            return schInfo;
        }

        private static void AddDevice(deviceSetting device, List<DeviceInfo> devices)
        {
            // Devices with a missing or empty id are skipped entirely, even if they carry a
            // pattern.
            if (!string.IsNullOrEmpty(device.id))
            {
                var deviceInfo = new DeviceInfo()
                {
                    Id = device.id,
                    SearchPattern = device.pattern
                };
                if (device.Item != null)
                {
                    deviceInfo.PackageReference = device.Item.id;
                }
                devices.Add(deviceInfo);
            }
        }

        private void ParseProperty(propertySetting item, SchModel model)
        {
            const string cPinSymbolicName = ".symbolicname";
            var propertyId = item.propertyId;
            if (propertyId.EndsWith(cPinSymbolicName, StringComparison.OrdinalIgnoreCase))
            {
                // E.g. "P0.1.symbolicname" gives the pin "P0.1". The suffix match ignores case.
                var pinName = propertyId.Substring(0, propertyId.Length - cPinSymbolicName.Length);
                var symbolicName = item.value;
                model.AddSymbolicName(pinName, symbolicName);
            }
        }
    }
}
