/*
 * Checks how the product mode is resolved from an app setting, a marker file and an environment
 * variable, and how a bootstrapped mode guards operations. xUnit makes a new instance for each
 * test, so each test gets its own temporary tree, root/bin/plugins. Dispose restores the
 * environment variable and deletes the tree. Resolve feeds GetProductMode a settings lookup that
 * answers only the mode key, and a start folder fixed at the leaf.
 */
using System;
using System.IO;
using Melnotro.Foundation;
using Xunit;

namespace Melnotro.Tests.Foundation
{
    public class RuntimeEnvironmentTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "rtenv-" + Guid.NewGuid().ToString("N"));
        private readonly string leaf;
        /// <summary>
        /// Read when the instance is built, before any test changes the variable, so Dispose can
        /// put back whatever the process had, including null.
        /// </summary>
        private readonly string savedVariable = Environment.GetEnvironmentVariable(RuntimeEnvironment.EnvironmentVariableName);

        public RuntimeEnvironmentTests()
        {
            leaf = Path.Combine(root, "bin", "plugins");
            Directory.CreateDirectory(leaf);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable(RuntimeEnvironment.EnvironmentVariableName, savedVariable);
            Directory.Delete(root, true);
        }

        /// <summary>
        /// Any key other than ConfigSettingsKeyName looks unset, so only the mode setting can take
        /// part.
        /// </summary>
        private ProductMode Resolve(string appSetting) =>
            RuntimeEnvironment.GetProductMode(key => key == RuntimeEnvironment.ConfigSettingsKeyName ? appSetting : null, () => leaf);

        // The program's path: bootstrap once with a resolver, then read and require the mode. Runs in
        // its own AppDomain because the resolved mode is cached for the life of a domain.
        [Fact]
        public void BootstrappedResolverDecidesModeAndGuardsOperations()
        {
            var domain = AppDomain.CreateDomain("rtenv", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // The callback is static, so no instance of the test class has to cross into the
                // new domain.
                domain.DoCallBack(BootstrapAndRequire);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void BootstrapAndRequire()
        {
            RuntimeEnvironment.BootstrapRuntimeEnvironment(new RuntimeEnvironmentConfiguration(() => ProductMode.Evs));

            // Both the static flag and a fresh ProductModeProvider must report the mode the
            // resolver gave.
            if (!RuntimeEnvironment.IsEvs || new ProductModeProvider().ProductMode != ProductMode.Evs)
            {
                throw new Exception("resolver not used");
            }

            // A list that contains the current mode, Evs, passes without throwing.
            RuntimeEnvironment.RequireProductMode(ProductMode.A365, ProductMode.Evs);
            Assert.Throws<NotSupportedException>(() => RuntimeEnvironment.RequireProductMode(ProductMode.Cloud));
            // A second bootstrap in the same domain is rejected, even with a different resolver.
            Assert.Throws<InvalidOperationException>(() => RuntimeEnvironment.BootstrapRuntimeEnvironment(new RuntimeEnvironmentConfiguration(() => ProductMode.Cloud)));
        }

        [Fact]
        public void AppSettingWinsOverMarkerFileAndVariable()
        {
            // The marker file and the variable both name other modes, so only the app setting can
            // produce A365.
            File.WriteAllText(Path.Combine(leaf, RuntimeEnvironment.FileName), "EVS");
            Environment.SetEnvironmentVariable(RuntimeEnvironment.EnvironmentVariableName, "CLOUD");

            // Matching ignores case, and CCV is another name for A365.
            Assert.Equal(ProductMode.A365, Resolve("ccv"));
        }

        [Fact]
        public void MarkerFileIsFoundInAParentFolderAndTrimmedButABlankOneCountsAsAbsent()
        {
            Environment.SetEnvironmentVariable(RuntimeEnvironment.EnvironmentVariableName, "Cloud");
            // The file sits in root, two levels above the leaf folder, so the search walks up from
            // plugins through bin. The spaces and line break around the text are trimmed.
            File.WriteAllText(Path.Combine(root, RuntimeEnvironment.FileName), " evs\r\n");
            // A setting of only spaces counts as absent, so resolution falls through to the file.
            Assert.Equal(ProductMode.Evs, Resolve(" "));

            // The nearer file ends the search even though it is blank, so the variable decides.
            File.WriteAllText(Path.Combine(leaf, RuntimeEnvironment.FileName), "\n");
            Assert.Equal(ProductMode.Cloud, Resolve(null));
        }

        [Fact]
        public void UnknownOrMissingModeThrowsInsteadOfFallingThrough()
        {
            Environment.SetEnvironmentVariable(RuntimeEnvironment.EnvironmentVariableName, "EVS");
            // The unknown setting "desktop" throws, even though the variable holds a valid mode.
            Assert.Throws<PlatformNotSupportedException>(() => Resolve("desktop"));

            Environment.SetEnvironmentVariable(RuntimeEnvironment.EnvironmentVariableName, null);
            // With no setting, no marker file and no variable, resolution throws instead of
            // picking a default.
            Assert.Throws<PlatformNotSupportedException>(() => Resolve(null));
        }
    }
}
