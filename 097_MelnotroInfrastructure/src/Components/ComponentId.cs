using System;

namespace Melnotro.Infrastructure.Components
{
    /// <summary>
    /// A component's identity: its GUID and version. Two ids are equal when both are.
    /// </summary>
    public sealed class ComponentId : IEquatable<ComponentId>
    {
        public ComponentId(Guid id, Version version)
        {
            Id = id;
            Version = version ?? throw new ArgumentNullException(nameof(version));
        }

        public Guid Id { get; }

        public Version Version { get; }

        public bool Equals(ComponentId other) => other != null && Id == other.Id && Version.Equals(other.Version);

        public override bool Equals(object obj) => Equals(obj as ComponentId);

        public override int GetHashCode() => Id.GetHashCode() ^ Version.GetHashCode();

        public override string ToString() => $"{Id:B} {Version}";
    }
}
