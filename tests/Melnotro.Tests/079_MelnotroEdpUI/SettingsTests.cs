/*
 * Checks the settings manager against host interfaces faked by HostFake. The client leads to an
 * options manager whose reader returns five stored "Name=Value" or "Name=Type:Value" strings, and
 * whose writer records each write as method, section, name and value. DXP.GlobalVars.Client is
 * global, so the constructor sets it for each test and Dispose clears it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Melnotro.Controls.Wpf.Settings;
using Melnotro.Edp.UI;
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using Xunit;

namespace Melnotro.Tests.EdpUI
{
    /// <summary>
    /// Settings kept in the host's options: a component's values are read once, typed by the
    /// default's type, and only changed or new ones are written back.
    /// </summary>
    public class SettingsTests : IDisposable
    {
        private readonly List<string> written = new List<string>();

        public SettingsTests()
        {
            // "Name=String:a=b" expects only the first '=' to end the name. "Bad" has no '=' and
            // is not taken as a setting.
            var stored = new[] { "Width=12", "Ratio=0.5", "Flag=Boolean:True", "Name=String:a=b", "Bad" };
            // GetCount returns 5. Every other call is treated as the indexer and returns the
            // string at the given index.
            var values = HostFake<IStrings>.Of((m, a) => m == "GetCount" ? stored.Length : (object)stored[(int)a[0]]);
            var reader = HostFake<IOptionsReader>.Of((m, a) => values);
            var writer = HostFake<IOptionsWriter>.Of((m, a) => { written.Add($"{m} {a[0]} {a[1]} {a[2]}"); return null; });
            // GetOptionsWriter gets the recording writer, and every other call on the manager gets
            // the reader.
            var options = HostFake<IOptionsManager>.Of((m, a) => m == "GetOptionsWriter" ? writer : (object)reader);
            IClientAPI_Interface api = HostFake<IClientAPI_Interface>.Of((m, a) => options);
            DXP.GlobalVars.Client = HostFake<IClient>.Of((m, a) => m == "GetClientAPI" ? api : (object)options);
            // The library's initializer registers its factory, as when the assembly is first used.
            RuntimeHelpers.RunClassConstructor(typeof(AssemblyInitializer).TypeHandle);
        }

        public void Dispose() => DXP.GlobalVars.Client = null;

        [Fact]
        public void Stored_values_are_read_with_the_type_of_the_default()
        {
            var manager = SettingsService.SettingsFactory.GetSettingsManager("Comp", "Server");

            Assert.Equal(12, manager.GetOrCreateSetting("Width", 0).SettingValue);
            Assert.Equal(0.5, manager.GetOrCreateSetting("Ratio", 0.0).SettingValue);
            Assert.Equal(true, manager.GetOrCreateSetting("Flag", false).SettingValue);
            Assert.Equal("a=b", manager.GetOrCreateSetting("Name", "").SettingValue);
            // A value read from the host and left unchanged does not need saving.
            Assert.False(manager.GetOrCreateSetting("Width", 0).NeedsSaving);
            // A stored value of another type, and a name with no value, give the default.
            Assert.Equal(false, manager.GetOrCreateSetting("Name", false).SettingValue);
            Assert.False(manager.SettingExists("Bad"));
        }

        [Fact]
        public void Saving_writes_only_changed_and_new_settings_in_their_registry_form()
        {
            var manager = SettingsService.SettingsFactory.GetSettingsManager("Comp", "Server");
            manager.GetOrCreateSetting("Width", 0).SettingValue = 13;
            manager.GetOrCreateSetting("Ratio", 0.0).SettingValue = 0.5;
            manager.GetOrCreateSetting("Ratio2", 1.5);
            manager.GetOrCreateSetting("Flag2", true);

            manager.SaveSettings();

            // Width is written because it changed from 12 to 13. Ratio is not, since it was set to
            // its stored 0.5. The new Ratio2 and Flag2 are written with their defaults, the bool
            // in its "Boolean:True" string form, under the component name "Comp".
            Assert.Equal(new[] { "WriteInteger Comp Width 13", "WriteDouble Comp Ratio2 1.5", "WriteString Comp Flag2 Boolean:True" }, written);
        }
    }
}
