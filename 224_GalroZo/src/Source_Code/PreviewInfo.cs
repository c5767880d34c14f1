using System;
using System.Collections.Generic;
using System.Linq;
using SelsaRix.ConfigurationStore.Models;
using SelsaRix.ConfigurationStore.Enums;
using SelsaRix.GarmeTia;
using SelsaRix.UI.Previews;

namespace GalroZo.Source_Code
{
    internal sealed class PreviewInfo : IPreviewInfo
    {
        /// <summary>
        /// The providers are invoked on every call, so the preview reflects the configuration and
        /// part number at that moment.
        /// </summary>
        private readonly Func<ConfigurationModel> configProvider;
        private readonly Func<string> partNumberProvider;
        private readonly bool _bomExist;
        private readonly string _variantName;

        public PreviewInfo(Func<ConfigurationModel> configProvider, Func<string> partNumberProvider, int documentCount, string variantName)
        {
            this.configProvider = configProvider;
            this.partNumberProvider = partNumberProvider;
            // The action is fixed at construction: a positive document count shows Update, and
            // zero or a negative count shows Create.
            _bomExist = documentCount > 0;
            _variantName = variantName;
        }

        public IDictionary<string, object> GetPreviewAsDictionary()
        {
            // The cast yields null for a non-Melnotro configuration, and every setting below would
            // then throw.
            var currentConfig = configProvider() as ConfigurationModelMelnotro;
            // Keys are the display labels shown in the preview; dictionary order is the order they
            // are added in.
            var settings = new Dictionary<string, object>
            {
                { "Action", _bomExist? "Update" : "Create"},
                { "Part Number property", currentConfig.PartNumberProperty },
                { "Part Number", partNumberProvider() },
                { "Variant Name", _variantName },
                { "User Name", currentConfig.UserLogin },
                { "Default catalog", currentConfig.GetSelectedCatalogName() },
                { "BOM Template", string.IsNullOrEmpty(currentConfig.SelsaRixTemplate.Name) ? "None" : currentConfig.SelsaRixTemplate.Name },
                { "BOM Type", currentConfig.BOMtype.GetDisplayName() },
                { "Send images", currentConfig.SendThumbnails },
                { "Use default category mapping", currentConfig.UseDefaultCatalogMapping },
                { "Include Library Reference as property", currentConfig.IncludeLibRef },
                { "Use Melnotro Bill Of Material settings", currentConfig.UseMelnotroBillOfMeterialSettings },
                { "Use categories", currentConfig.UseCategories },
                { "Category property", currentConfig.CategoryProperty }
            };

            // This writes back into the shared configuration object, so the empty list stays in
            // place after the preview.
            if (currentConfig.PropertyCatalogMapping == null)
            {
                currentConfig.PropertyCatalogMapping = new List<List<string>>();
            }

            // Each mapping row contributes its first element, numbered from 1. Rows [Resistors, …]
            // and [Capacitors, …] give "1. Resistors.\n2. Capacitors.". An empty inner row makes
            // First throw.
            int counter = 1;
            var pcm = string.Join("\n", currentConfig.PropertyCatalogMapping.Select(c => string.Format("{0}. {1}.", counter++, c.First())).ToList());
            settings.Add("Categories", pcm);

            return settings;
        }

        public string GetCadToolName()
        {
            // The provider is called again here, separately from the preview call.
            return configProvider().GetCadSystemDisplayName();
        }

        public string GetCadToolVersion()
        {
            // Parsing and reprinting validates the extractor version string and normalizes it; for
            // example, 01.2 becomes 1.2.
            return new Version(SelsaRix.GarmeTia.Utils.GetExtractorVersion()).ToString();
        }
    }
}
