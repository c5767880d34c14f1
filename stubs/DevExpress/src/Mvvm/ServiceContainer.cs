// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.Mvvm {
    /// <summary>Where a container looks first for a service.</summary>
    public enum ServiceSearchMode {
        /// <summary>The container's own services, then those of ServiceContainer.Default.</summary>
        PreferLocal,
    }

    /// <summary>An object that keeps services for its views.</summary>
    public interface ISupportServices {
        IServiceContainer ServiceContainer { get; }
    }

    public interface IServiceContainer {
        void RegisterService(object service);
        T GetService<T>() where T : class;
        T GetService<T>(ServiceSearchMode searchMode) where T : class;
    }

    /// <summary>
    /// Services by type: GetService answers the last registered service of the type, looking in
    /// this container and then in Default; null when none is there.
    /// </summary>
    public class ServiceContainer : IServiceContainer {
        static ServiceContainer defaultContainer;
        readonly object owner;
        readonly List<object> services = new List<object>();
        public ServiceContainer(object owner) {
            this.owner = owner;
        }
        public static IServiceContainer Default {
            get { return defaultContainer ?? (defaultContainer = new ServiceContainer(null)); }
        }
        public void RegisterService(object service) {
            services.Remove(service);
            services.Add(service);
        }
        public T GetService<T>() where T : class {
            return GetService<T>(ServiceSearchMode.PreferLocal);
        }
        public T GetService<T>(ServiceSearchMode searchMode) where T : class {
            T local = services.OfType<T>().LastOrDefault();
            if(local != null || this == Default)
                return local;
            return Default.GetService<T>(searchMode);
        }
    }
}
