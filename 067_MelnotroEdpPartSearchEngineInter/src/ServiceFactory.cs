namespace Melnotro.Edp.PartSearch.Engine.Interfaces
{
    /// <summary>
    /// Singleton that contains instance of <see cref="IServiceProvider"/>
    /// </summary>
    public static class ServiceFactory
    {
        /// <summary>
        /// Calling Init again replaces the provider. Code that kept the earlier Instance goes on
        /// using the old one.
        /// </summary>
        public static IServiceProvider Instance { get; private set; }

        /// <summary>
        /// Sets the instance of <see cref="IServiceProvider"/> that can be used for EN Search.
        /// <para>NOTE: The <see cref="IServiceProvider"/> is set when the Engine.Interfaces is initialized,
        /// so the code that uses the <see cref="Instance"/>, should happen in the code that is executed after the Melnotro Designer initialization,
        /// otherwise the <see cref="IServiceProvider"/> wont be available and will be <c>null</c>.</para>
        /// </summary>
        public static void Init(IServiceProvider serviceProvider)
        {
            Instance = serviceProvider;
        }
    }
}
