/*
 * Works out once per process which product mode the code runs as, and caches it in a static int
 * updated through Interlocked. On the first read, a resolver supplied through
 * BootstrapRuntimeEnvironment is used if present. Otherwise the lookup tries an app setting, then
 * a file searched for upward from the assembly directory, then an environment variable.
 * BootstrapRuntimeEnvironment must run before anything reads ProductMode, or it throws. An
 * unrecognised value, or no source at all, throws PlatformNotSupportedException and caches
 * nothing, so the next read tries again.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace Melnotro.Foundation
{
    // Used to bootstrap the RuntimeEnvironment with the desired method of resolving the ProductMode
    public class RuntimeEnvironmentConfiguration
    {
        /// <summary>
        /// When null, resolution falls back to the setting, file and environment variable chain.
        /// </summary>
        public Func<ProductMode> ProductModeResolver { get; }

        public RuntimeEnvironmentConfiguration(Func<ProductMode> productModeResolver)
        {
            ProductModeResolver = productModeResolver;
        }
    }

    public static class RuntimeEnvironment
    {
        /// <summary>
        /// -1 cannot collide with any ProductMode value, since the members are 0, 1 and 2.
        /// </summary>
        private const int UninitializedProductMode = -1;
        /// <summary>
        /// Held as an int rather than the enum so it can be passed to Interlocked.CompareExchange.
        /// </summary>
        private static int productMode = UninitializedProductMode;

        private static RuntimeEnvironmentConfiguration runtimeEnvironmentConfiguration;

        /// <summary>
        /// The names looked up by the three default sources: the app settings key, the file name
        /// and the environment variable.
        /// </summary>
        internal const string ConfigSettingsKeyName = "MelnotroRuntimeEnvironment";
        internal const string FileName = "melnotro_runtime_environment";
        internal const string EnvironmentVariableName = "MELNOTRO_RUNTIME_ENVIRONMENT";

        /// <summary>
        /// Each of these reads goes through GetProductMode, so the first one may trigger resolution
        /// and throw.
        /// </summary>
        public static bool IsCloud => ProductMode == ProductMode.Cloud;

        public static bool IsA365 => ProductMode == ProductMode.A365;

        public static bool IsEvs => ProductMode == ProductMode.Evs;

        public static ProductMode ProductMode => GetProductMode();

        // Used to bootstrap the RuntimeEnvironment with the desired method of resolving the ProductMode
        public static void BootstrapRuntimeEnvironment(RuntimeEnvironmentConfiguration configuration)
        {
            // Passing null leaves the field null, so that call does not block a later bootstrap.
            if (runtimeEnvironmentConfiguration != null)
            {
                throw new InvalidOperationException("RuntimeEnvironment has already been initialized");
            }

            // Once a mode is cached, a new resolver could never take effect, so a late bootstrap
            // is refused.
            if (IsProductModeInitialized())
            {
                throw new InvalidOperationException("RuntimeEnvironment.ProductMode has already been accessed");
            }

            runtimeEnvironmentConfiguration = configuration;
        }

        public static void RequireProductMode(params ProductMode[] supportedProductModes)
        {
            if (supportedProductModes is null)
            {
                throw new ArgumentNullException(nameof(supportedProductModes));
            }

            // All over an empty array is true, so calling with no modes always throws. The first
            // ProductMode read here may itself resolve and throw.
            if (supportedProductModes.All(pm => pm != ProductMode))
            {
                throw new NotSupportedException($"This operation is not supported by '{ProductMode}'");
            }
        }

        private static ProductMode GetProductMode()
        {
            // Fast path: once cached, no source is consulted again.
            if (IsProductModeInitialized())
            {
                return (ProductMode)productMode;
            }

            int currentProductMode;

            // A configuration whose resolver is null is treated like no configuration at all.
            if (runtimeEnvironmentConfiguration?.ProductModeResolver != null)
            {
                currentProductMode = (int)runtimeEnvironmentConfiguration.ProductModeResolver();
            }
            else
            {
                // Default chain, reading settings from ConfigurationManager.AppSettings and
                // starting the file search at this assembly's directory.
                currentProductMode = (int)GetProductMode(
                    (string s) => ConfigurationManager.AppSettings[s],
                    GetExecutingAssemblyDirectoryPath
                );
            }

            // Only the first value stored wins; a concurrent caller that resolved a different
            // value is discarded.
            InitializeProductMode(currentProductMode);

            // Returns the field rather than currentProductMode, so threads that race on the first
            // read all return the same cached value.
            return (ProductMode)productMode;
        }

        /// <summary>
        /// These delegates let the resolution chain run against any setting lookup and start
        /// directory. This method neither reads nor writes the cache.
        /// </summary>
        internal delegate string ConfigSettingsAccessor(string configSettingsKeyName);
        internal delegate string ExecutingAssemblyDirectoryPathAccessor();
        internal static ProductMode GetProductMode(ConfigSettingsAccessor configSettingsAccessor, ExecutingAssemblyDirectoryPathAccessor executingAssemblyDirectoryPathAccessor)
        {
            string runtimeEnvironment = null;

            // The app setting takes priority. If it is present but unrecognised, the call throws
            // here instead of falling through to the file.
            if (TryGetConfigurationSettingsOverrideProductMode(configSettingsAccessor, out ProductMode? currentProductMode) && currentProductMode != null)
            {
                return (ProductMode)currentProductMode;
            }

            // Reached only when the setting is absent or blank.
            if (TryGetFileOverrideProductMode(executingAssemblyDirectoryPathAccessor(), out currentProductMode) && currentProductMode != null)
            {
                return (ProductMode)currentProductMode;
            }

            // Last resort. This value is not trimmed, so " EVS" throws while "evs" gives Evs.
            runtimeEnvironment = Environment.GetEnvironmentVariable(EnvironmentVariableName);

            if (string.IsNullOrWhiteSpace(runtimeEnvironment))
            {
                // Null is mapped to "" so Equals can be called without a null check.
                string aspNetEnv = Environment.GetEnvironmentVariable("ASPNETCORE_ENVIRONMENT") ?? "";
                string dotnetEnv = Environment.GetEnvironmentVariable("DOTNET_ENVIRONMENT") ?? "";
                // Under a debugger or a "development" environment, the message names the missing
                // variable. Otherwise a shorter message is thrown.
                if (
                    Debugger.IsAttached ||
                    aspNetEnv.Equals(value: "development", comparisonType: StringComparison.InvariantCultureIgnoreCase) ||
                    dotnetEnv.Equals(value: "development", comparisonType: StringComparison.InvariantCultureIgnoreCase)
                )
                {
                    throw new PlatformNotSupportedException($"Could not initialize RuntimeEnvironment due to missing MELNOTRO_RUNTIME_ENVIRONMENT Environment Variable");
                }

                throw new PlatformNotSupportedException($"Could not initialize RuntimeEnvironment");
            }

            Trace.TraceInformation($"Attempting to initialize RuntimeEnvironment from {EnvironmentVariableName} with '{runtimeEnvironment}'");

            return GetProductMode(runtimeEnvironment);
        }

        private static bool IsProductModeInitialized()
        {
            // Swapping -1 for -1 never changes the field. It serves as an atomic read, and the
            // return value shows whether a mode is set.
            return Interlocked.CompareExchange(ref productMode, value: UninitializedProductMode, comparand: UninitializedProductMode) != UninitializedProductMode;
        }

        private static void InitializeProductMode(int currentProductMode)
        {
            // Writes only if the field still holds -1, so the first cached mode is never
            // overwritten.
            Interlocked.CompareExchange(ref productMode, value: currentProductMode, comparand: UninitializedProductMode);
        }

        private static bool TryGetConfigurationSettingsOverrideProductMode(ConfigSettingsAccessor configSettingsAccessor, out ProductMode? productMode)
        {
            productMode = null;

            // A setting that is missing or only whitespace counts as no override.
            string runtimeEnvironment = configSettingsAccessor(ConfigSettingsKeyName);

            if (String.IsNullOrWhiteSpace(runtimeEnvironment))
            {
                return false;
            }

            Trace.TraceInformation($"Attempting to initialize RuntimeEnvironment from Configuration Settings with '{runtimeEnvironment}'");
            productMode = GetProductMode(runtimeEnvironment);

            return true;
        }

        private static bool TryGetFileOverrideProductMode(string directoryPath, out ProductMode? productMode)
        {
            string runtimeEnvironmentFilePath = null;
            string runtimeEnvironmentFileBody = null;
            try
            {
                // use a simple file system based override instead of environment variable to support scenarios where environment variables aren't feasible or desirable,
                // such as EVS customer deployment, CCV, local debugging, etc
                while (!string.IsNullOrWhiteSpace(directoryPath))
                {
                    // Example: starting at C:\app\bin, the search checks C:\app\bin, then C:\app,
                    // then C:\.
                    runtimeEnvironmentFilePath = Path.Combine(directoryPath, FileName);

                    Trace.TraceInformation($"Considering '{runtimeEnvironmentFilePath}' while retrieving File Override Product Mode");

                    if (!File.Exists(runtimeEnvironmentFilePath))
                    {
                        // GetParent returns null at the root, which ends the loop with no file
                        // found.
                        directoryPath = Directory.GetParent(directoryPath)?.ToString();
                        continue;
                    }

                    // In some cases there may be intentional or accidental spaces and newlines at the end or beginning of the file, be forgiving and ignore them
                    runtimeEnvironmentFileBody = File.ReadAllText(runtimeEnvironmentFilePath).Trim(new char[] { ' ', '\t', '\r', '\n' });

                    // Stops at the nearest file found, even when it is blank. A blank file then
                    // ends the file search entirely rather than letting it continue to parent
                    // directories.
                    break;
                }

            }
            catch (Exception e)
            {
                // Any exception, for example from ReadAllText, is logged and treated as no
                // override, so the environment variable is tried next.
                Trace.TraceError($"Could not retrieve File Override Product Mode: {e}");

                productMode = null;
                return false;
            }

            // The path is non-empty after any loop iteration, so in practice this mainly rejects a
            // missing or whitespace-only body.
            if (string.IsNullOrEmpty(runtimeEnvironmentFilePath) || string.IsNullOrWhiteSpace(runtimeEnvironmentFileBody))
            {
                productMode = null;
                return false;
            }

            Trace.TraceInformation($"Attempting to initialize RuntimeEnvironment from '{runtimeEnvironmentFilePath}' with '{runtimeEnvironmentFileBody}'");

            productMode = GetProductMode(runtimeEnvironmentFileBody);
            return true;
        }

        private static ProductMode GetProductMode(string runtimeEnvironment)
        {
            // Matching ignores case: "cloud" and "Cloud" both give Cloud. Null input would throw
            // NullReferenceException, but each caller checks for blank input first.
            if (runtimeEnvironment.Equals(value: "CLOUD", comparisonType: StringComparison.InvariantCultureIgnoreCase))
            {
                Trace.TraceInformation($"Initialized {nameof(RuntimeEnvironment)} as {nameof(ProductMode.Cloud)}");

                return ProductMode.Cloud;
            }

            // "CCV" is accepted as an alias and maps to A365.
            if (runtimeEnvironment.Equals(value: "A365", comparisonType: StringComparison.InvariantCultureIgnoreCase) || runtimeEnvironment.Equals(value: "CCV", comparisonType: StringComparison.InvariantCultureIgnoreCase))
            {
                Trace.TraceInformation($"Initialized {nameof(RuntimeEnvironment)} as {nameof(ProductMode.A365)}");

                return ProductMode.A365;
            }

            if (runtimeEnvironment.Equals(value: "EVS", comparisonType: StringComparison.InvariantCultureIgnoreCase))
            {
                Trace.TraceInformation($"Initialized {nameof(RuntimeEnvironment)} as {nameof(ProductMode.Evs)}");

                return ProductMode.Evs;
            }

            throw new PlatformNotSupportedException($"Runtime Environment '{runtimeEnvironment}' is not currently supported");
        }

        internal static string GetExecutingAssemblyDirectoryPath()
        {
            // CodeBase is a file URI. LocalPath turns it into a file system path, and
            // GetDirectoryName drops the assembly file name.
            return Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);
        }
    }
}
