/*
 * Hosts the material library as a UI component whose single data source merges the library shipped
 * in the bin Data folder with the user's Library.xml. Construction resolves that data source from
 * the component container, which Config.SetupComponentContainer fills, and points it at both
 * sources. Import and export build a separate throwaway container for the external source, resolve
 * a second data source from it, and copy entries with LibraryHelper.CopyLibrary in the needed
 * direction. Two dialogs, one for browsing and one for picking a material of a given type, run
 * through the container's IUIService. Paths come from Config's static directories, which its setup
 * method assigns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Melnotro.ExtensibleLibraries;
using Melnotro.ExtensibleLibraries.DataSource;
using Melnotro.ExtensibleLibraries.Service;
using Melnotro.ExtensibleLibraries.Wpf;
using Melnotro.Infrastructure.Components;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Composition.Unity;
using Melnotro.Infrastructure.Wpf;
using Melnotro.Infrastructure.Wpf.Components;
using Melnotro.Infrastructure.Wpf.Components.Hosting;
using Melnotro.Infrastructure.Wpf.Dialogs;
using Melnotro.MaterialLibrary.Component.Configuration;
using Melnotro.MaterialLibrary.Services;
using Melnotro.MaterialLibrary.ViewModels;
namespace Melnotro.MaterialLibrary.Component
{
    /// <summary>
    /// Implementation of component with IMaterialLibrary interface
    /// </summary>
    public class MaterialLibraryComponent : UIComponentBase<IMaterialLibraryComponent>, IMaterialLibraryComponent
    {
        #region Constructors
        public MaterialLibraryComponent(IComponent owner, IDIContainer parentContainer, IEnumerable<IComponent> dependencies) : base(owner, parentContainer, dependencies)
        {
            // Runs initialization from the constructor, so DataSource and ServiceClientFactory are
            // set once the constructor returns.
            InitializeComponent();
        }

        #endregion

        #region Component lifecycle

        protected override void InitializeComponent ()
        {
            base.InitializeComponent();

            // Resolved as a singleton from the component container; every later import, export,
            // dialog and the Library property use this instance.
            DataSource = ComponentContainer.Resolve<IExtensibleLibraryDataSource>();
            ServiceClientFactory = ComponentContainer.Resolve<IServiceClientFactory>();

            // List to store Material Library sources (Melnotro library and custom user library (can be empty)).
            var sources = new List<ISourceDefinition>
            {
                MelnotroLibrarySourceDefinition,
                UserLibrarySourceDefinition
            };

            // The Melnotro source is listed first and the user source second; the user source file
            // may not exist yet.
            SetSources(sources);
        }
        
        #endregion

        #region Sources
        
        /// <summary>
        /// Definition of source the contains user custom library.
        /// </summary>
        private ISourceDefinition UserLibrarySourceDefinition => new SourceDefinition(
            Config.UserSourceName,
            new Uri("file://" + Path.Combine(Config.UserDirectory, UserCustomLibraryFileName)),
            false);

        /// <summary>
        /// Definition of source the contains Melnotro library defined in the component's Data folder.
        /// </summary>
        private ISourceDefinition MelnotroLibrarySourceDefinition => new SourceDefinition(
            Config.MelnotroSourceName,
            new Uri("file://" + Path.Combine(Config.BinDirectory, @"Data\MelnotroLibrary.xml")),
            false);

        /// <summary>
        /// Does nothing when the directory has no Library.xml. If the file exists, it is imported
        /// under the user source name.
        /// </summary>
        public void ImportUserLibraryFromDirectory(string libraryDirectory)
        {
            var fileName = Path.Combine(libraryDirectory, UserCustomLibraryFileName);
            if (File.Exists(fileName))
            {
                ImportUserLibraryFromFile(fileName);
            }
        }

        /// <summary>
        /// Checks only the first two text lines, not the whole XML. The first line must be
        /// non-empty, and the second must contain the ExtensibleLibraries namespace. A file whose
        /// root element is on line one returns false. A missing file makes the StreamReader
        /// constructor throw instead of returning false.
        /// </summary>
        public bool CanImportLibraryFromFile(string fileName)
        {
            using (StreamReader sr = new StreamReader(fileName, Encoding.UTF8))
            {
                // Line 1 = <?xml version="1.0" encoding="utf-8"?>
                string line1 = sr.ReadLine();

                if (string.IsNullOrEmpty(line1))
                {
                    // Empty File
                    return false;
                }

                // Line 2 = <Library xmlns="http://melnotro.com/ns/Data/ExtensibleLibraries/2.0">
                string line2 = sr.ReadLine();
                // A null second line means the file has a single line. In that case, or when the
                // namespace text is absent, the file is rejected.
                if (string.IsNullOrEmpty(line2) || !line2.Contains("http://melnotro.com/ns/Data/ExtensibleLibraries"))
                {
                    // This is not a service library. It's a data library. This is not supported.
                    return false;
                }
                // It's a library
                return true;

            }
        }
 
        /// <summary>
        /// Wraps the path in a source named with Config.UserSourceName. A relative path makes the
        /// Uri constructor throw, because it accepts only absolute URIs.
        /// </summary>
        public void ImportUserLibraryFromFile(string fileName)
        {
            var userLibraryDefinition = new SourceDefinition(Config.UserSourceName, new Uri(fileName), false);

            ImportUserLibraryFromSource(userLibraryDefinition);
        }

        /// <summary>
        /// Copies from the external source into this component's DataSource under the source's
        /// name. A null data source from the helper ends the call quietly. Nothing in this method
        /// commits the copied entries to a file.
        /// </summary>
        public void ImportUserLibraryFromSource(ISourceDefinition source)
        {
            var userSourceDataSource = GetExtensibleLibraryDataSource(source);
            if (userSourceDataSource is null)
            {
                return;
            }
            LibraryHelper.CopyLibrary(userSourceDataSource, DataSource, source.Name);
        }
                
        /// <summary>
        /// Copies the merged DataSource into a fresh data source for the destination. It then
        /// commits that data source's changes to its sources, which writes out the destination.
        /// </summary>
        public void ExportUserLibraryToSource(ISourceDefinition destination)
        {
            var destSourceDataSource = GetExtensibleLibraryDataSource(destination);
            if (destSourceDataSource is null)
            {
                return;
            }
            LibraryHelper.CopyLibrary(DataSource, destSourceDataSource, destination.Name);
            destSourceDataSource.CommitChangesToSources();
        }

        public void ExportUserLibraryToFile(string fileName)
        {
            var destinationSource = new SourceDefinition(Config.UserSourceName, new Uri(fileName), false);

            ExportUserLibraryToSource(destinationSource);
        }

        /// <summary>
        /// Builds a standalone Unity container per call, so the data source it returns is separate
        /// from the component's own DataSource. The host's hosting providers are registered first
        /// because Config.SetupComponentContainer throws when it cannot resolve an
        /// IUIComponentHostingProvider. That call also reassigns Config's static directories.
        /// </summary>
        private IExtensibleLibraryDataSource GetExtensibleLibraryDataSource(ISourceDefinition sourceDefinition)
        {
            var dIContainerAdapter = new UnityContainerAdapter();

            dIContainerAdapter.Configure(RegisterHostingProviders);
            Config.SetupComponentContainer(this, dIContainerAdapter);

            var dataSource = dIContainerAdapter.TryResolve<IExtensibleLibraryDataSource>();

            // The Melnotro library is included next to the external source, likely so that entries
            // in it can be resolved during the copy.
            var sources = new List<ISourceDefinition>
            {
                MelnotroLibrarySourceDefinition,
                sourceDefinition
            };

            // The shipped library goes first and the external source second, the same order the
            // component itself uses.
            dataSource?.SetSources(sources);
            return dataSource;
        }
        #endregion

        #region Properties
        private IServiceClientFactory ServiceClientFactory { get; set; }
        /// <summary>
        /// Hides the base member with an internal one, so code in this assembly can reach the
        /// component container.
        /// </summary>
        internal new IDIContainer ComponentContainer => base.ComponentContainer;
        private IExtensibleLibraryDataSource DataSource { get; set; }

        
        #endregion

        #region Resources and composition container
        
        /// <summary>
        /// Applies the shared registrations from Config to this component's own container.
        /// </summary>
        protected override void SetupComponentContainer ()
        {
            Config.SetupComponentContainer(this, ComponentContainer);
        }

        protected override void SetupComponentResources ()
        {
            base.SetupComponentResources();
            // Adds the assembly's XAML resource dictionary on top of the base resources.
            AddComponentResource(new Uri("pack://application:,,,/Melnotro.MaterialLibrary;component/Resources/Resources.xaml"));
        }

        #endregion
        #region Methods

        /// <summary>
        /// Replaces the sources on the shared data source; InitializeComponent uses this to set the
        /// shipped and user libraries.
        /// </summary>
        public void SetSources(IEnumerable<ISourceDefinition> sources)
        {
            DataSource.SetSources(sources);
        }
        #endregion
        
        #region Implementation of IMaterialLibrary
        
        /// <summary>
        /// Exposes the merged data source as the entity library, so readers see shipped and user
        /// entries together.
        /// </summary>
        public IEntityLibrary Library => DataSource;

        public IDIContainer GetLibraryContainer()
        {
            return ComponentContainer;
        }

        /// <summary>
        ///  Default implementation of Melnotro library to copy materials to Storage manager.
        /// </summary>
        /// <param name="typeId">Type Id of the Material to select</param>
        /// <param name="uiservice">DI implementation of UIService</param>
        /// <returns>Reference of selected material</returns>
        public bool ShowDialog()
        {
            // Returns true only when the dialog closes with OK; Cancel or closing the window gives
            // false.
            var uiservice = ComponentContainer.Resolve<IUIService>();
            var result = uiservice.DialogService.ShowDialog<MaterialLibraryViewModel>(
                "Material Library",
                DialogButtons.OKCancel,
                null,
                ComponentContainer,
                (wnd) =>
                {
                    // Manual sizing is needed so that WPF honours the fixed 800 by 600 size
                    // instead of fitting the window to its content.
                    wnd.Window.SizeToContent = System.Windows.SizeToContent.Manual;
                    wnd.Window.Width = 800;
                    wnd.Window.Height = 600;
                });
            return result == DialogResult.OK;
        }

        /// <summary>
        /// Returns null when the dialog is cancelled or when no selector view model was captured.
        /// When uiservice is null, the one from the component container is used.
        /// </summary>
        public EntityReference? SelectEntityDialog(Guid typeId, IUIService? uiservice = null)
        {
            // use supplied IUIService or resolve default
            uiservice = uiservice ?? ComponentContainer.Resolve<IUIService>();

            EntityReference? selectedEntityReference = null;

            uiservice.ExceptionBarrier(() =>
            {
                MaterialSelectorViewModel? materialSelectorViewModel = null;

                var result = uiservice.DialogService.ShowDialog<MaterialSelectorViewModel>(
                    "Select Material",
                    DialogButtons.OKCancel,
                    null,
                    ComponentContainer,
                    (wnd) =>
                    {
                        wnd.Window.SizeToContent = System.Windows.SizeToContent.Manual;
                        wnd.Window.Width = 800;
                        wnd.Window.Height = 600;
                        // Keeps a reference to the dialog's view model so the selection can be
                        // read after it closes. The model's type filter is set to the requested
                        // type id.
                        materialSelectorViewModel = (MaterialSelectorViewModel)wnd.Content;
                        materialSelectorViewModel.SelectedTypeId = typeId;
                    });

                if (result == DialogResult.OK)
                {
                    // The reference is read only on OK, so a selection made before Cancel is
                    // discarded.
                    selectedEntityReference = materialSelectorViewModel?.SelectedEntityReference;
                }
            });

            return selectedEntityReference;

        }
        #endregion
        
        #region Composition Container Configuration

        /// <summary>
        /// Passes the host's hosting provider instances into the temporary import or export
        /// container, so both share this component's hosting.
        /// </summary>
        private void RegisterHostingProviders(IContainerConfiguration config)
        {
            config.RegisterInstance(base.UIHostingProvider);
            config.RegisterInstance(base.ComponentHostingProvider);
        }
        #endregion

        /// <summary>
        /// The same file name serves as the user library file in Config.UserDirectory and as the
        /// file looked up by ImportUserLibraryFromDirectory.
        /// </summary>
        private const string UserCustomLibraryFileName = "Library.xml";
    }
}
