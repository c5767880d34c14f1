/*
 * Builds the same container registrations the material library component makes and opens data
 * sources over XML files in a per-test temporary directory. One test writes a type, an optional
 * property and an entity to one file, then copies that library into a second data source and
 * commits it. The second data source's first source points at a file that does not exist and
 * starts empty. Reopening the written file shows the entity's value came through, and the absent
 * file stays uncreated. A second test reads the assembly's compiled resource table to find the
 * merged dictionary.
 */
using System;
using System.IO;
using System.Linq;
using Melnotro.ExtensibleLibraries;
using Melnotro.ExtensibleLibraries.DataSource;
using Melnotro.ExtensibleLibraries.Service;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Composition.Unity;
using Melnotro.Infrastructure.Messaging;
using Melnotro.MaterialLibrary.Services;
using Xunit;

namespace Melnotro.Tests.MaterialLibrary
{
    /// <summary>
    /// The material library's files: sources opened through its client factory (a missing file is
    /// an empty library), and a library copied into another and written to that one's file, as
    /// the library's import and export do.
    /// </summary>
    public class MaterialLibraryFilesTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own GUID-named directory, so runs never share files. The
        /// constructor creates it and Dispose deletes it with everything in it.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "materials-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// These are static, so every test in the class uses the same type id and entity id. The
        /// copy is checked by looking the entity up under the type id.
        /// </summary>
        private static readonly Guid Material = Guid.NewGuid(), Fr4 = Guid.NewGuid();

        public MaterialLibraryFilesTests() => Directory.CreateDirectory(dir);

        public void Dispose() => Directory.Delete(dir, true);

        // The registrations the material library component makes for its data source.
        private static IExtensibleLibraryDataSource Open(params ISourceDefinition[] sources)
        {
            // Every call builds a new container, so data sources share no singleton state. The
            // files on disk are the only link between them.
            var container = new UnityContainerAdapter();
            container.Configure(config =>
            {
                config.RegisterType(typeof(IMessenger), typeof(GalaSoftMessenger), null, LifetimePolicy.Singleton);
                config.RegisterType(typeof(IExtensibleLibraryDataSource), typeof(ExtensibleLibraryDataSource), null, LifetimePolicy.Singleton);
                config.RegisterType(typeof(IServiceClientFactory), typeof(DefaultServiceClientFactory), null, LifetimePolicy.Transient);
                // The file-backed service is registered under a name with constructor overrides,
                // and isReadOnly is fixed at true.
                config.RegisterType(typeof(IExtensibleLibraryService), typeof(ExtensibleLibraryService), "ExtensibleLibraryServiceFromFile", LifetimePolicy.Transient,
                    new CtorParameterOverride("storageFilePath", "storageFilePath parameter must be overriden"),
                    new CtorParameterOverride("isReadOnly", true));
            });
            var dataSource = container.Resolve<IExtensibleLibraryDataSource>();
            // The sources are given after resolving, and their order is kept as passed.
            dataSource.SetSources(sources);
            return dataSource;
        }

        /// <summary>
        /// The URI is built as the file scheme followed by the absolute path inside the test
        /// directory.
        /// </summary>
        private ISourceDefinition Source(string name, string file) => new SourceDefinition(name, new Uri("file://" + Path.Combine(dir, file)), false);

        [Fact]
        public void A_library_copied_into_another_is_written_to_its_file()
        {
            var exported = Open(Source("User", "Exported.xml"));
            exported.AddType(new TypeDefinition { Id = Material, TypeName = "Material" }, "User");
            exported.AddTypeProperty(Material, new PropertyDefinition { PropertyName = "Permittivity", PropertyType = typeof(double), IsOptional = true }, "User");
            exported.AddEntity(new EntityDefinition { Id = Fr4, TypeId = Material, Properties = { ["Permittivity"] = 4.3 } }, "User");
            // This commit is what writes Exported.xml. Before it, the additions exist only in the
            // data source.
            exported.CommitChangesToSources();

            // Missing.xml is never created, yet opening the data source succeeds, and the empty
            // assertion shows it counts as a library with no entities.
            var imported = Open(Source("Melnotro", "Missing.xml"), Source("User", "Library.xml"));
            Assert.Empty(imported.GetAllEntities());
            // The source is a fresh data source read back from Exported.xml, so only what the
            // commit wrote can be copied into the "User" source.
            LibraryHelper.CopyLibrary(Open(Source("User", "Exported.xml")), imported, "User");
            imported.CommitChangesToSources();

            var reopened = Open(Source("User", "Library.xml"));
            Assert.Equal(4.3, reopened.GetEntitiesOfType(Material).Single().Properties["Permittivity"]);
            // Nothing was added to the first source, so the commit leaves its file uncreated.
            Assert.False(File.Exists(Path.Combine(dir, "Missing.xml")));
        }

        // The component merges /Melnotro.MaterialLibrary;component/Resources/Resources.xaml: the build holds it at that path.
        [Fact]
        public void The_dictionary_the_component_merges_is_compiled_at_its_pack_path()
        {
            var library = typeof(LibraryHelper).Assembly;
            // The compiled resource table lists its entries under lower-case relative paths with
            // the markup compiled to .baml. Resources/Resources.xaml is therefore found as
            // resources/resources.baml.
            using (var reader = new System.Resources.ResourceReader(library.GetManifestResourceStream("Melnotro.MaterialLibrary.g.resources")))
                Assert.Contains("resources/resources.baml", reader.Cast<System.Collections.DictionaryEntry>().Select(e => (string)e.Key));
        }
    }
}
