using System;
using System.Collections.Generic;
using System.IO;
using LibraryMigrator.Contracts.Violations;
using LibraryMigrator.Server.Services.Interfaces;
using LibraryMigrator.Server.Utils;
using LibraryMigrator.Server.ViewModels.AdvancedMigration.Violations;
using Melnotro.Tests.HostTests;
using Xunit;

namespace Melnotro.Tests.LibraryMigratorServer
{
    /// <summary>
    /// The library migrator plug-in: its start under the host stand-in, and how the violations that
    /// stop a migration are summed up and shown.
    /// </summary>
    public class LibraryMigratorServerTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "lm231-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        // The host stand-in starts the plug-in through its factory: the plug-in's container registers
        // the engine, whose parameter value convertor the host's native vault library makes, which
        // Mono on Linux cannot load.
        [Fact]
        public void Plugin_builds_its_container_up_to_the_hosts_native_vault_library()
        {
            string plugin = HostRun.CopyPlugin("LibraryMigrator.Server.dll", dir);

            var (code, output) = HostRun.Run(plugin, "LibraryMigrator:MigrateCurrentLibrary=LibraryPath=" + Path.Combine(dir, "Resistors.IntLib"));

            Assert.True(code == 1, output);
            Assert.Contains("LibraryMigrator.Server.dll could not be loaded", output);
            Assert.Contains("LoadLibrary", output);
        }

        [Fact]
        public void Violations_that_stop_a_migration_are_counted_by_level_and_a_status_shows_the_worst()
        {
            var violations = new List<ViolationMessageDto>
            {
                new ViolationMessageDto { Level = ViolationLevel.Error, Text = "HRID empty", EntityName = "R1" },
                new ViolationMessageDto { Level = ViolationLevel.Warning, Text = "No datasheet", EntityName = "R2" },
                new ViolationMessageDto { Level = ViolationLevel.Error, Text = "HRID duplicated", EntityName = "R3" },
                new ViolationMessageDto { Level = ViolationLevel.NoReport, Text = "Hidden", EntityName = "R4" },
            };

            var text = MigratorUtils.BuildValidationSummaryText(violations);
            Assert.Contains(" - Errors: 2", text);
            Assert.Contains(" - Warnings: 1", text);
            Assert.DoesNotContain("Fatal", text);

            var status = new ViolationSummaryViewModel(new[]
            {
                new ViolationPair { Level = ViolationLevel.Warning, Description = "No datasheet" },
                new ViolationPair { Level = ViolationLevel.FatalError, Description = "Footprint not found" },
            });
            Assert.Equal(ViolationLevel.FatalError, status.WorstLevel);
            Assert.Equal("Footprint not found", status.Lines[0].Description);
            Assert.True(status.IsViolation);
            Assert.Equal("Fatal Error", status.ToString());
            Assert.False(new ViolationSummaryViewModel(new ViolationPair[0]).IsViolation);
        }
    }
}
