using System;
using System.Collections.Generic;

namespace Melnotro.Infrastructure.Components
{
    /// <summary>
    /// Describes a loadable component: id, kind, names, the class to make (attributesType, built
    /// with (IComponent owner, IDIContainer parentContainer, IEnumerable&lt;IComponent&gt; dependencies)),
    /// whether it loads by default, and what it depends on.
    /// </summary>
    public class RuntimeComponentDescriptor : ComponentReference
    {
        public RuntimeComponentDescriptor(ComponentId id, ComponentType componentType, string displayName, string description,
            Type attributesType, bool enabled, params ComponentDependency[] dependencies)
            : base(id, displayName, description)
        {
            ComponentType = componentType;
            AttributesType = attributesType ?? throw new ArgumentNullException(nameof(attributesType));
            Enabled = enabled;
            Dependencies = dependencies ?? new ComponentDependency[0];
        }

        public ComponentType ComponentType { get; }

        public Type AttributesType { get; }

        public bool Enabled { get; }

        public IReadOnlyList<ComponentDependency> Dependencies { get; }
    }
}
