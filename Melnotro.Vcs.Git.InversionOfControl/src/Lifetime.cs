namespace Melnotro.Vcs.Git.InversionOfControl
{
    /// <summary>
    /// How long a resolved object lives.
    /// </summary>
    public enum Lifetime
    {
        /// <summary>A new object for every dependency that asks for it.</summary>
        PerDependency,
        /// <summary>One object shared by everything built in the same Resolve call.</summary>
        PerResolve,
        /// <summary>One object for the life of the container.</summary>
        Singleton,
        /// <summary>A new object each time, like PerDependency.</summary>
        Transient
    }
}
