/*
 * Checks the material library's precision defaults and the ini export of a settings section. Host
 * interfaces are made from name-to-function answer dictionaries, and each answer gets the call's
 * arguments as an object array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Infrastructure.Settings;
using Melnotro.MaterialLibrary.Module.Settings;
using Melnotro.MaterialLibrary.Module.Settings.SystemOptions;
using Melnotro.Tests.GalroZo;
using RT_ClientServerInterface;
using Xunit;

namespace Melnotro.Tests.MaterialLibraryModule
{
    /// <summary>
    /// The precision the material library shows values with in the host: without the host's PCB
    /// options five metric and three imperial fractional digits, each digit a tenth of accuracy.
    /// </summary>
    public class PcbPrecisionProviderTests
    {
        [Fact]
        public void Without_options_values_get_five_metric_and_three_imperial_digits()
        {
            // With null options the defaults apply, and each accuracy is ten to the minus digits:
            // 5 gives 1e-5 and 3 gives 1e-3, compared to 12 decimal places.
            var precision = new PcbPrecisionProvider(null, "");

            Assert.Equal(5, precision.MetricDigits);
            Assert.Equal(3, precision.ImperialDigits);
            Assert.Equal(1e-5, precision.MetricAccuracy, 12);
            Assert.Equal(1e-3, precision.ImperialAccuracy, 12);
        }

        [Fact]
        public void Settings_exported_to_the_ini_file_write_long_data_only_in_blocks_of_2000()
        {
            var written = new List<(string Name, string Value)>();
            // Each WriteString call is logged as its second and third arguments, the value name
            // and the text written.
            var writer = HostObject.Of<IOptionsWriter>(new Dictionary<string, Func<object[], object>>
            {
                ["WriteString"] = a => { written.Add(((string)a[1], (string)a[2])); return null; },
            });
            var options = HostObject.Of<IOptionsManager>(new Dictionary<string, Func<object[], object>> { ["GetOptionsWriter_ForIniFile"] = a => writer });
            var storage = new DxpSettingsStorage(options, "Module", "Preferences.ini",
                DxpSettingsStorage.StorageType.PreferencesIniFile, DxpSettingsStorage.StorageType.PreferencesIniFile);

            // 1800 data bytes, enough to exceed one block once written as text.
            storage.UpdateSection(new SettingsSectionDto { Id = new SettingsSectionId("Library", "/Grid"), Data = new byte[1800], DataType = "Grid", Version = new Version(1, 0) });

            Assert.Equal(new[] { "Version", "SerializationType", "Data0", "Data1", "DataType" }, written.Select(w => w.Name));
            // The 1800 bytes come out as 2400 characters. With blocks of 2000 that makes Data0 and
            // Data1, whose lengths together give back the 2400.
            Assert.Equal(2400, written[2].Value.Length + written[3].Value.Length);
        }
    }
}
