/*
 * Wraps each server setting in a Lazy, so the settings service is asked for a value at most once
 * per instance, on its first read. Later reads return that first value even if the server changes,
 * so a fresh instance is needed to pick up new settings. The constructor only builds the wrappers
 * and never calls a service. Component recognition combines the cached server flag with a feature
 * check on the connection, and that check is not cached.
 */
using System;

namespace Melnotro.Designer.Mechatronic.Contracts.Settings.Caching
{
    /// <summary>
    /// The server's MCAD settings, each read from the settings service once, when first asked for,
    /// and kept for the rest of one operation. Components recognition is on only where the server
    /// enables it and, unless told to ignore it, where the connection allows the feature.
    /// </summary>
    public class ServerSettingsLazyCache
    {
        private readonly IServerSettingsService serverSettingsService;
        private readonly IServerConnectionService serverConnectionService;
        private readonly IErrorHandlingService errorHandlingService;
        /// <summary>
        /// When false, the connection is never asked about the feature, and the raw server flag
        /// decides alone.
        /// </summary>
        private readonly bool checkFeature;

        /// <summary>
        /// Lazy&lt;T&gt; built from a factory uses the thread-safe default mode. The factory runs
        /// once even with concurrent readers, and an exception it throws is cached and rethrown on
        /// every later read of that value.
        /// </summary>
        private readonly Lazy<bool> enableComponentsRecognitionRaw;
        private readonly Lazy<string> companyComponentId;
        private readonly Lazy<string> eCompanyComponentId;
        private readonly Lazy<string> mCompanyComponentId;
        private readonly Lazy<bool> useNativeMCADModels;
        private readonly Lazy<string> dmsComponentName;
        private readonly Lazy<ComponentRecognitionType> componentRecognitionType;
        private readonly Lazy<ComponentModelNamingType> componentModelNamingType;
        private readonly Lazy<string> componentModelNamingCustomPropertyName;

        public ServerSettingsLazyCache(IServerSettingsService serverSettingsService, IServerConnectionService serverConnectionService,
            IErrorHandlingService errorHandlingService, bool checkFeature = true)
        {
            this.serverSettingsService = serverSettingsService;
            this.serverConnectionService = serverConnectionService;
            this.errorHandlingService = errorHandlingService;
            this.checkFeature = checkFeature;

            // The lambdas capture the constructor parameter. A null settings service therefore
            // fails only when a value is first read, and that failure is then cached as described
            // above.
            enableComponentsRecognitionRaw = new Lazy<bool>(() => serverSettingsService.EnableComponentsRecognition);
            companyComponentId = new Lazy<string>(() => serverSettingsService.CompanyComponentId);
            eCompanyComponentId = new Lazy<string>(() => serverSettingsService.ECompanyComponentId);
            mCompanyComponentId = new Lazy<string>(() => serverSettingsService.MCompanyComponentId);
            useNativeMCADModels = new Lazy<bool>(() => serverSettingsService.UseNativeMCADModels);
            dmsComponentName = new Lazy<string>(() => serverSettingsService.DMSComponentName);
            componentRecognitionType = new Lazy<ComponentRecognitionType>(() => serverSettingsService.ComponentRecognitionType);
            componentModelNamingType = new Lazy<ComponentModelNamingType>(() => serverSettingsService.ComponentModelNamingType);
            componentModelNamingCustomPropertyName = new Lazy<string>(() => serverSettingsService.ComponentModelNamingCustomPropertyName);
        }

        /// <summary>
        /// The server's setting alone, whatever the connection allows.
        /// </summary>
        public bool EnableComponentsRecognitionRaw => enableComponentsRecognitionRaw.Value;

        /// <summary>
        /// Short-circuits from left to right. Example: raw false gives false without any connection
        /// query. Raw true with checkFeature false gives true. Raw true with a null connection
        /// gives true. Raw true with a connection that denies the feature gives false.
        /// IsFeatureAllowed runs on every read.
        /// </summary>
        public bool EnableComponentsRecognition =>
            EnableComponentsRecognitionRaw
            && (!checkFeature || serverConnectionService == null
                || serverConnectionService.IsFeatureAllowed("Melnotro_AFS_MCAD_CompPlacement"));

        /// <summary>
        /// The remaining properties each return their cached value, fetched from the settings
        /// service on the first read.
        /// </summary>
        public string CompanyComponentId => companyComponentId.Value;

        public string ECompanyComponentId => eCompanyComponentId.Value;

        public string MCompanyComponentId => mCompanyComponentId.Value;

        public bool UseNativeMCADModels => useNativeMCADModels.Value;

        public string DMSComponentName => dmsComponentName.Value;

        public ComponentRecognitionType ComponentRecognitionType => componentRecognitionType.Value;

        public ComponentModelNamingType ComponentModelNamingType => componentModelNamingType.Value;

        public string ComponentModelNamingCustomPropertyName => componentModelNamingCustomPropertyName.Value;
    }
}
