using System;
using Melnotro.ExtensibleLibraries;
using Melnotro.ExtensibleLibraries.Service;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.IO;

namespace Melnotro.ExtensibleLibraries.DataSource
{
    /// <summary>
    /// Makes the clients of library files: each source's Uri names the file, which the container's
    /// "ExtensibleLibraryServiceFromFile" service keeps (read-only when the source is), or the
    /// resource that its "ExtensibleLibraryServiceFromStream" service reads.
    /// </summary>
    public class DefaultServiceClientFactory : IServiceClientFactory
    {
        private readonly IDIContainer container;

        public DefaultServiceClientFactory(IDIContainer container)
        {
            this.container = container;
        }

        public virtual IServiceClient CreateClient(ISourceDefinition sourceDefinition) => new FileServiceClient(container, sourceDefinition);

        private sealed class FileServiceClient : IServiceClient
        {
            private readonly IDIContainer container;

            public FileServiceClient(IDIContainer container, ISourceDefinition source)
            {
                this.container = container;
                Name = source.Name;
                Uri = source.Uri;
                IsReadOnly = source.IsReadOnly;
            }

            public string Name { get; }
            public Uri Uri { get; }
            public bool IsReadOnly { get; }
            public IExtensibleLibraryService Service { get; private set; }
            public bool IsActive => Service != null;

            /// <summary>
            /// Opens the file (an absent file is an empty library); a library that an assembly holds as a
            /// resource (an altpack URI) is read from its stream.
            /// </summary>
            public void Activate()
            {
                if (!Uri.IsFile)
                {
                    using var stream = ResourceUriHelper.GetResourceStream(Uri);
                    Service = container.Resolve<IExtensibleLibraryService>("ExtensibleLibraryServiceFromStream",
                        new CtorParameterOverride("stream", stream));
                    return;
                }

                Service = container.Resolve<IExtensibleLibraryService>("ExtensibleLibraryServiceFromFile",
                    new CtorParameterOverride("storageFilePath", Uri.LocalPath),
                    new CtorParameterOverride("isReadOnly", IsReadOnly));
            }

            public void Deactivate() => Service = null;
        }
    }
}
