using System;
using System.Collections.Generic;
using LibraryMigrator.Infrastructure.InversionOfControl;
using LibraryMigrator.Server.Services.Interfaces;

namespace LibraryMigrator.Server.Services
{
    /// <summary>
    /// The plug-in's containers: each migrator document and each simple migration dialog gets a
    /// container of its own (made by the plug-in's configuration), so their engine services (the
    /// libraries loaded, the migration's report) are apart. A document's container lives as long as
    /// the document; a dialog's ends with the dialog, unless the dialog went on to migrate: the
    /// migration disposes it when its report is shown.
    /// </summary>
    public class ContainerManager
    {
        private readonly Action<DependencyContainer> configure;
        private readonly Dictionary<object, DependencyContainer> documentContainers = new Dictionary<object, DependencyContainer>();
        private DependencyContainer dialogContainer;

        public ContainerManager(Action<DependencyContainer> configure)
        {
            this.configure = configure;
        }

        public DependencyContainer CreateForDocument()
        {
            return Create();
        }

        public void RegisterDocumentContainer(object document, DependencyContainer container)
        {
            documentContainers[document] = container;
        }

        public void DisposeDocumentContainer(object document)
        {
            if (document != null && documentContainers.TryGetValue(document, out var container))
            {
                documentContainers.Remove(document);
                container.Dispose();
            }
        }

        public DependencyContainer BeginUsingForDialog()
        {
            dialogContainer = Create();
            return dialogContainer;
        }

        public void EndUsingForDialog(CloseReason closeReason)
        {
            if (closeReason != CloseReason.Migration)
            {
                dialogContainer?.Dispose();
            }
            dialogContainer = null;
        }

        private DependencyContainer Create()
        {
            var container = new DependencyContainer();
            configure(container);
            return container;
        }
    }
}
