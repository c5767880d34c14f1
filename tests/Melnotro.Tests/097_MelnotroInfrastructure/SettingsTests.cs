/*
 * Checks the settings store. SettingsDataSource keeps sections keyed by SettingsSectionId over a
 * FileSettingsStorage file: UpdateSection stages a section and CommitChanges writes it, so a fresh
 * source on the same file reads it back. Section ids match case-insensitively, and asking for a
 * section as the wrong data type gives null. Invalidate drops staged changes and returns the
 * committed state.
 */
using System;
using System.IO;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Settings;
using Xunit;

namespace Melnotro.Tests.MelnotroInfrastructure
{
    public class SettingsTests
    {
        public class GridLayout
        {
            private ObservableDictionary<string, int> widths;
            /// <summary>
            /// Widths has no setter and is created on first read.
            /// </summary>
            public ObservableDictionary<string, int> Widths => widths ??= new ObservableDictionary<string, int>();
        }

        private static readonly SettingsSectionId GridId = new SettingsSectionId("LayerStackManagerUI", "/Stackup/Grid");

        [Fact]
        public void Committed_sections_are_read_back_from_the_file_and_uncommitted_ones_are_dropped_by_invalidate()
        {
            // A new file name per run keeps runs from seeing each other's settings; the file does
            // not exist until the first commit.
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
            try
            {
                var source = new SettingsDataSource(new FileSettingsStorage(path));
                // Nothing is stored yet, so the section is null rather than an empty one.
                Assert.Null(source.GetSection<GridLayout>(GridId));

                var section = new SettingsSection<GridLayout>(GridId) { Version = new Version(1, 0), Data = new GridLayout() };
                section.Data.Widths["Name"] = 120;
                source.UpdateSection(section);
                Assert.True(source.HasChanges);
                source.CommitChanges();

                var reread = new SettingsDataSource(new FileSettingsStorage(path)).GetSection<GridLayout>(
                    new SettingsSectionId("layerstackmanagerui", "/stackup/grid"));
                Assert.Equal(120, reread.Data.Widths["Name"]);
                Assert.Equal(new Version(1, 0), reread.Version);
                // The stored section holds a GridLayout, so asking for it as string gives null.
                Assert.Null(new SettingsDataSource(new FileSettingsStorage(path)).GetSection<string>(GridId));

                section.Data.Widths["Name"] = 80;
                source.UpdateSection(section);
                // The 80 was only staged; Invalidate discards it, so the committed 120 is read
                // again and HasChanges is false.
                source.Invalidate();
                Assert.False(source.HasChanges);
                Assert.Equal(120, source.GetSection<GridLayout>(GridId).Data.Widths["Name"]);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
