using System;
using Melnotro.Infrastructure.Settings;

namespace Melnotro.ExtensibleLibraries.Wpf
{
    /// <summary>Names the settings section a grid keeps its layout in, per grid and shown type.</summary>
    public interface IEntityGridSettingsIdProvider
    {
        SettingsSectionId GetGridSettingsSectionId(string gridKey, Guid typeId);
    }
}
