using System;
using System.IO;
using Melnotro.Edp.ComponentSearch.ServerWrapper.CachingService;
using Melnotro.Tests.HostTests;
using Xunit;

namespace Melnotro.Tests.ComponentSearchPlugin
{
    /// <summary>
    /// Part 062, the component search plug-in: started by the host stand-in, and the cache its
    /// module clears for the host (063's caching service).
    /// </summary>
    public class ComponentSearchPluginTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "cs-plugin-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        // The host stand-in creates the plug-in's factory by name; its module starts (the UI log, the
        // search's services) and builds the search's container, whose WPF converters Mono cannot load:
        // none of its commands is reached.
        [Fact]
        public void The_host_starts_the_plugin_up_to_its_wpf_panel()
        {
            string plugin = HostRun.CopyPlugin("Melnotro.Edp.ComponentSearch.Plugin.dll", dir);
            const string Module = "Melnotro.Edp.ComponentSearch.Plugin:";

            var (code, output) = HostRun.Run(plugin, Module + "SearchComponent=RES 10k", Module + "SearchComponentAllRevisions=" + Guid.NewGuid(),
                Module + "ReplaceManagedComponent=VaultGUID=V1|ItemGUID=I1|RevisionGUID=R1", Module + "ChangeComponentType=CurrentComponentTypeGUID=T2",
                Module + "OpenMultipleComponents_URL=VaultGUID=" + Guid.NewGuid() + "|RevisionGUID=" + Guid.NewGuid());

            Assert.True(code == 1, output);
            Assert.Contains("Melnotro.Edp.ComponentSearch.Plugin.dll could not be loaded: TypeLoadException", output);
            Assert.Contains("PresentationCore", output);
        }

        // Clearing the cache removes its files; a cache marked for deletion (its files were in use)
        // goes at the next start, an unmarked one stays.
        [Fact]
        public void The_cache_is_cleared_now_or_at_the_next_start_when_marked()
        {
            string cache = Path.Combine(dir, "VaultsFileCache");
            void Fill()
            {
                Directory.CreateDirectory(Path.Combine(cache, "A1"));
                File.WriteAllText(Path.Combine(cache, "A1", "model.PcbLib"), "12345");
            }

            Fill();
            var manager = new DbCachingManager(cache);
            var clearer = new CacheClearer(manager);
            Assert.Equal(5, clearer.GetCacheSize());
            clearer.Run();
            Assert.False(Directory.Exists(cache));

            Fill();
            new CacheClearer(new DbCachingManager(cache)).DeletePersistentCacheIfNeeded();
            Assert.True(Directory.Exists(cache));

            manager.MarkForDeletion();
            new CacheClearer(new DbCachingManager(cache)).DeletePersistentCacheIfNeeded();
            Assert.False(Directory.Exists(cache));
            Assert.False(manager.IsDeletionPending);
        }
    }
}
