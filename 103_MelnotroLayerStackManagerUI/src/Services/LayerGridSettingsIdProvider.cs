using System;
using Melnotro.ExtensibleLibraries.Wpf;
using Melnotro.Infrastructure.Settings;
using Melnotro.LayerStackManager.UI.Component.Configuration;

namespace Melnotro.LayerStackManager.UI.Services
{
    /// <summary>
    /// Where a layer grid keeps its settings: in the layer stack manager UI's settings, one
    /// section per view (its path), grid and layer type.
    /// </summary>
    public class LayerGridSettingsIdProvider : IEntityGridSettingsIdProvider
    {
        private readonly string viewPath;

        public LayerGridSettingsIdProvider(string viewPath)
        {
            this.viewPath = viewPath;
        }

        public SettingsSectionId GetGridSettingsSectionId(string gridKey, Guid typeId) =>
            new SettingsSectionId(Config.ComponentId, $"{viewPath}/{gridKey}/{typeId}");
    }
}
