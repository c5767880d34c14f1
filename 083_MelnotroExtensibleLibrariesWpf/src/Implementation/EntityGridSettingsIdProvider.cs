/*
 * Builds settings section ids from the hosting component id plus "gridKey/typeId". For example,
 * key "Main" gives "Main/" followed by the hyphenated Guid.
 */
using Melnotro.Infrastructure.Components.Hosting;
using Melnotro.Infrastructure.Settings;
using System;

namespace Melnotro.ExtensibleLibraries.Wpf.Implementation
{
    public class EntityGridSettingsIdProvider : IEntityGridSettingsIdProvider
    {
        public EntityGridSettingsIdProvider(IComponentHostingProvider hostingProvider)
        {
            ComponentId = hostingProvider.ComponentId;
        }

        protected String ComponentId { get; }

        public SettingsSectionId GetGridSettingsSectionId(String gridKey, Guid typeId) => 
            new SettingsSectionId(ComponentId, $"{gridKey}/{typeId}");
    }
}
