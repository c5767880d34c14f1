namespace LibraryMigrator.Infrastructure.InversionOfControl
{
    /// <summary>
    /// How long a resolved object lives.
    /// </summary>
    public enum Lifetime
    {
        /// <summary>A new object for every dependency that asks for it.</summary>
        PerDependency,
        /// <summary>One object for the life of the container it is registered in.</summary>
        Singleton
    }
}
