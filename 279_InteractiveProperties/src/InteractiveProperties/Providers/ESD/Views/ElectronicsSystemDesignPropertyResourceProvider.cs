/*
 * Supplies property resources through one lazily created SharedResourceDictionary held in a static
 * field, so ExportResources and the static ResourceDictionary property both return the same
 * object.
 */
namespace InteractiveProperties.Providers.ESD.Views
{
    using System;
    using System.Windows;

    using global::Melnotro.Designer.InteractiveProperties.Contracts;
    using Melnotro.Controls.Wpf;
    using global::Melnotro.Designer.InteractiveProperties.Providers.SCH.Views;

    internal class ElectronicsSystemDesignPropertyResourceProvider : IPropertyResourceProvider
    {
        public ResourceDictionary ExportResources()
        {
            return resourceDictionary.Value;
        }

        internal static SharedResourceDictionary ResourceDictionary => resourceDictionary.Value;

        /// <summary>
        /// Lazy in its default mode creates the dictionary only once, even when the first accesses
        /// happen at the same time.
        /// </summary>
        private static readonly Lazy<SharedResourceDictionary> resourceDictionary =
            new Lazy<SharedResourceDictionary>(GetResourceDictionary);

        private static SharedResourceDictionary GetResourceDictionary()
        {
            return new SharedResourceDictionary();
        }
    }
}
