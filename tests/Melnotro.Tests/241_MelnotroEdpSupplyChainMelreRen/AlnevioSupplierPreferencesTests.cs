/*
 * Stores supplier preferences in a host client's option dictionary, and a new preferences object
 * over the same client reads back what was stored. Applying the options form commits edited
 * preferences to the client. The form's data manager exports the saved preferences to a settings
 * file picked by name from a list, and imports them into another client from the same list. Each
 * test uses fresh clients, so stored options never carry over between tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DXP;
using Melnotro.Alnevio.Dto;
using Melnotro.Edp.PartSource.Melnotro.Settings;
using Melnotro.Edp.SupplyChain.MelreRen.Preferences;
using Melnotro.Edp.SupplyChain.MelreRen.Preferences.Views;
using Xunit;

namespace Melnotro.Tests.SupplyChainMelreRen
{
    /// <summary>
    /// Part 241's supplier preferences: kept in the client's options (the host stand-in's), saved by
    /// the options page and read back; moved through an exported settings file by the page's data
    /// manager.
    /// </summary>
    public class AlnevioSupplierPreferencesTests
    {
        /// <summary>
        /// Each call gets its own empty options dictionary, and output goes nowhere.
        /// </summary>
        private static Host.HostClient NewClient() => new Host.HostClient(TextWriter.Null, null, new Dictionary<string, string>());

        /// <summary>
        /// Only the object returned by GetPreferences changes. Nothing reaches the client until the
        /// page applies it or Save is called.
        /// </summary>
        private static void ChooseOnlyMouser(AlnevioSupplierPreferences preferences) =>
            preferences.GetPreferences().SelectedSuppliers = new List<Supplier> { new Supplier { SupId = 2, SupName = "Mouser" } };

        [Fact]
        public void PreferencesAppliedOnTheOptionsPageAreReadBackByTheNextProvider()
        {
            var client = NewClient();
            var preferences = new AlnevioSupplierPreferences(client);
            // A client with no stored options yields the default supplier list.
            Assert.Equal(AlnevioSettings.DefaultSuppliers.Select(s => s.SupName), preferences.Preference.SelectedSuppliers.Select(s => s.SupName));

            ChooseOnlyMouser(preferences);
            // Reading the form's state controls writes the edited selection into the client. A new
            // preferences object over that client therefore sees the single chosen supplier.
            new PartsProviderOptionsForm(preferences, client).GetStateControls();

            Assert.Equal("Mouser", new AlnevioSupplierPreferences(client).GetPreferences().SelectedSuppliers.Single().SupName);
        }

        [Fact]
        public void ExportedSettingsFileIsImportedIntoAnotherClient()
        {
            // The settings file sits in a fresh GUID-named directory and is created empty before
            // the export.
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "INTLIB_SUPPLIERS.INI");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "");
            File.WriteAllText(Path.Combine(Path.GetDirectoryName(file), "Other.ini"), "");
            // Empty entries and other files are passed over; the file name compares ignoring case.
            var files = new ADStrings(new[] { "", Path.Combine(Path.GetDirectoryName(file), "Other.ini"), file });
            var source = new AlnevioSupplierPreferences(NewClient());
            ChooseOnlyMouser(source);
            // The selection is saved before the data manager exports it.
            source.Save();
            // The form is built without a client, because exporting and importing go through the
            // preferences object and the file list.
            new PartsProviderOptionsForm(source, null).DataManager.SaveSettingsToFiles(files);

            var target = new AlnevioSupplierPreferences(NewClient());
            // The import reads from the same list, so the same file is chosen from it.
            new PartsProviderOptionsForm(target, null).DataManager.LoadSettingsFromFiles(files, null);

            Assert.Equal("Mouser", target.GetPreferences().SelectedSuppliers.Single().SupName);
        }

        [Fact]
        public void ASecondExportToTheSameSettingsFileReplacesTheFirst()
        {
            // The file name is in mixed case, unlike the other test's upper case, and is still
            // picked.
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "IntLib_Suppliers.ini");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "");
            var files = new ADStrings(new[] { file });
            var source = new AlnevioSupplierPreferences(NewClient());
            source.Save();
            var manager = new PartsProviderOptionsForm(source, null).DataManager;
            // The first export writes the defaults and the second writes the single chosen
            // supplier. The import finds only that supplier, so the second export replaced the
            // first instead of being appended or skipped.
            manager.SaveSettingsToFiles(files);
            ChooseOnlyMouser(source);
            source.Save();
            manager.SaveSettingsToFiles(files);

            var target = new AlnevioSupplierPreferences(NewClient());
            new PartsProviderOptionsForm(target, null).DataManager.LoadSettingsFromFiles(files, null);

            Assert.Equal("Mouser", target.GetPreferences().SelectedSuppliers.Single().SupName);
        }
    }
}
