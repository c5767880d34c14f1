namespace Melnotro.Infrastructure.Composition
{
    /// <summary>
    /// How long an object made by an <see cref="IDIContainer"/> lives.
    /// </summary>
    public enum LifetimePolicy
    {
        /// <summary>A new object for every resolve.</summary>
        Transient,
        /// <summary>One object for the registration, shared by child containers; disposed with the registering container.</summary>
        Singleton,
        /// <summary>As Singleton.</summary>
        ContainerControlled,
        /// <summary>One object per container that resolves it; a child container makes its own.</summary>
        Hierarchical,
        /// <summary>As Hierarchical.</summary>
        PerContainer,
        /// <summary>One object for the registration, which the container never disposes.</summary>
        External,
        /// <summary>As External.</summary>
        ExternallyControlled
    }
}
