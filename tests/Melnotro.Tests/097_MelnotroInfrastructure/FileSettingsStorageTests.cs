/*
 * Checks that FileSettingsStorage treats a file it cannot parse as holding no sections. It also
 * checks that updates and removals are written to the file, so a new storage on the same path
 * reads them back. Sections are keyed by a SettingsSectionId made of a name and a path.
 */
using System;
using System.IO;
using Melnotro.Infrastructure.Settings;
using Xunit;

namespace Melnotro.Tests.MelnotroInfrastructure
{
    public class FileSettingsStorageTests
    {
        [Fact]
        public void An_unreadable_file_holds_no_sections_and_the_next_write_replaces_it()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
            var id = new SettingsSectionId("MaterialLibrary", "/Grid");
            try
            {
                // Invalid content is written first, so the constructor must cope with it and
                // report no section.
                File.WriteAllText(path, "{ not json");
                var storage = new FileSettingsStorage(path);
                Assert.Null(storage.GetSection(id));

                storage.UpdateSection(new SettingsSectionDto { Id = id, Data = new byte[] { 1 }, DataType = "T", Version = new Version(2, 1) });
                // A second instance reads from disk, so the update must have been saved, not only
                // held in memory.
                var read = new FileSettingsStorage(path).GetSection(id);
                Assert.Equal(new Version(2, 1), read.Version);
                Assert.Equal(new byte[] { 1 }, read.Data);

                // The removal is likewise written through, as the fresh instance on the next line
                // shows.
                storage.RemoveSection(id);
                Assert.Null(new FileSettingsStorage(path).GetSection(id));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
