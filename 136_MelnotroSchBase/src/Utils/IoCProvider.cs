namespace Melnotro.Sch.Base.Utils
{
    using System;
    using Autofac;
    using Autofac.Builder;
    using Autofac.Core;

    /// <summary>
    ///     The provider for IoC implementations.
    /// </summary>
    public class IoCProvider
    {
        /// <summary>
        ///     Prevents a default instance of the <see cref="IoCProvider" /> class from being created.
        /// </summary>
        private IoCProvider()
        {
        }

        /// <summary>
        ///     Gets or sets the container.
        /// </summary>
        /// <value>
        ///     The container.
        /// </value>
        private IContainer Container { get; set; }

        /// <summary>
        ///     Gets the instance.
        /// </summary>
        /// <value>
        ///     The instance.
        /// </value>
        private static IoCProvider Instance { get; } = new IoCProvider();

        /// <summary>
        /// Creates a new builder.
        /// </summary>
        /// <returns>The builder.</returns>
        public static ContainerBuilder GetBuilder()
        {
            // Each call returns a new, empty builder. Registrations reach the shared container
            // only through SetOrUpdateContainer.
            return new ContainerBuilder();
        }

        /// <summary>
        /// Updates or inits a new container.
        /// </summary>
        /// <param name="container">Container to update.</param>
        public static void SetOrUpdateContainer(ContainerBuilder container)
        {
            // The first call builds the container. Later calls add their registrations to that
            // same container, so resolved singletons persist.
            if (Instance.Container is null)
            {
                Instance.Container = container.Build();
            }
            else
            {
                // The builder passed in here is applied to the existing container rather than
                // built into a new one.
                container.Update(Instance.Container);
            }
        }

        /// <summary>
        /// Resolves an injection.
        /// </summary>
        /// <typeparam name="T">Type to resolve.</typeparam>
        /// <returns>Instance of the type.</returns>
        public static T Resolve<T>() where T : class
        {
            // SetOrUpdateContainer must have run first, because Container is unset until then. An
            // unregistered T makes Autofac throw.
            return Instance.Container.Resolve<T>();
        }

        /// <summary>
        /// Resolves optional injection. Returns null if not registered.
        /// </summary>
        /// <typeparam name="T">Type to resolve.</typeparam>
        /// <returns>Instance of the type or null.</returns>
        public static T? ResolveOptional<T>() where T : class
        {
            // Returns null rather than throwing when T is not registered. Container must still be
            // set.
            return Instance.Container!.ResolveOptional(typeof(T)) as T;
        }
    }
}
