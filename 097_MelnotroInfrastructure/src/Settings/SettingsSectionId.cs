using System;

namespace Melnotro.Infrastructure.Settings
{
    /// <summary>
    /// Names a settings section: the component it belongs to and a path-like key within it
    /// ("/Editor/Grid"). Equal when both parts are equal, ignoring case.
    /// </summary>
    public sealed class SettingsSectionId : IEquatable<SettingsSectionId>
    {
        public SettingsSectionId(string componentKey, string sectionKey)
        {
            ComponentKey = componentKey ?? throw new ArgumentNullException(nameof(componentKey));
            SectionKey = sectionKey ?? throw new ArgumentNullException(nameof(sectionKey));
        }

        public string ComponentKey { get; }

        public string SectionKey { get; }

        public bool Equals(SettingsSectionId other) =>
            other != null && string.Equals(ComponentKey, other.ComponentKey, StringComparison.OrdinalIgnoreCase)
                          && string.Equals(SectionKey, other.SectionKey, StringComparison.OrdinalIgnoreCase);

        public override bool Equals(object obj) => Equals(obj as SettingsSectionId);

        public override int GetHashCode() =>
            StringComparer.OrdinalIgnoreCase.GetHashCode(ComponentKey) * 397 ^ StringComparer.OrdinalIgnoreCase.GetHashCode(SectionKey);

        public override string ToString() => ComponentKey + SectionKey;
    }
}
