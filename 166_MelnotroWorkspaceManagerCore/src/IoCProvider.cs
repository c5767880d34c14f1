/*
 * Holds one process-wide Autofac container behind static methods. Callers take a fresh
 * ContainerBuilder from GetBuilder, register services on it and pass it to SetOrUpdateContainer,
 * which builds the container the first time and updates it on later calls. Every Resolve method
 * forwards to that container, so SetOrUpdateContainer must run first; otherwise Container is null
 * and a resolve throws NullReferenceException.
 */
using Autofac;
using Autofac.Builder;
using Autofac.Core;

namespace Melnotro.WorkspaceManager.Core
{
    public class IoCProvider
    {
        private IoCProvider()
        {
        }

        /// <summary>
        /// The private constructor and this single static instance mean the process has one
        /// Container.
        /// </summary>
        private static IoCProvider Instance { get; } = new IoCProvider();

        private IContainer Container { get; set; }

        public static ContainerBuilder GetBuilder()
        {
            return new ContainerBuilder();
        }

        public static void SetOrUpdateContainer(ContainerBuilder container)
        {
            if (Instance.Container == null)
            {
                Instance.Container = container.Build(ContainerBuildOptions.None);
            }
            else
            {
                // Update adds the builder's registrations to the container that was already built,
                // so earlier registrations stay available.
                container.Update(Instance.Container);
            }
        }

        public static T Resolve<T>() where T : class
        {
            return Instance.Container.Resolve<T>();
        }

        public static T Resolve<T>(params Parameter[] parameters) where T : class
        {
            return Instance.Container.Resolve<T>(parameters);
        }

        public static T ResolveNamed<T>(string serviceName, params Parameter[] parameters) where T : class
        {
            return Instance.Container.ResolveNamed<T>(serviceName, parameters);
        }

        /// <summary>
        /// The optional variants return null for a service that is not registered, where Resolve
        /// would throw.
        /// </summary>
        public static T ResolveOptional<T>() where T : class
        {
            return Instance.Container.ResolveOptional<T>();
        }

        public static T ResolveOptional<T>(params Parameter[] parameters) where T : class
        {
            return Instance.Container.ResolveOptional<T>(parameters);
        }

        public static T ResolveOptionalNamed<T>(string serviceName, params Parameter[] parameters) where T : class
        {
            return Instance.Container.ResolveOptionalNamed<T>(serviceName, parameters);
        }
    }
}
