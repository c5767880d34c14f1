/*
 * Checks that ExtensibleLibraryService keeps its library in an XML file. A writable service writes
 * each added type and entity to its file, and a second service opened on the same path reads them
 * back. Refused changes are checked the same way, by opening fresh services on the file and
 * finding nothing new in it. The constructor's bool flag selects read-only access, and a stream
 * that is not a library is rejected. Each test instance owns its own temporary file and deletes it
 * in Dispose.
 */
using System;
using System.IO;
using System.Linq;
using Melnotro.ExtensibleLibraries.Service;
using Melnotro.Infrastructure.Validation;
using Xunit;

namespace Melnotro.Tests.ExtensibleLibrariesService
{
    /// <summary>
    /// A library kept in a file: what is added is written to the file and read back by the next
    /// service on it; changes a read-only library or the validation refuses leave it as it was.
    /// </summary>
    public class ExtensibleLibraryServiceTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so this name is different each time and no
        /// test sees another test's file.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), "materials-" + Guid.NewGuid().ToString("N") + ".xml");
        /// <summary>
        /// Static ids shared by every test in the class; only their equality matters, not their
        /// values.
        /// </summary>
        private static readonly Guid Material = Guid.NewGuid(), Fr4 = Guid.NewGuid();

        public void Dispose() => File.Delete(file);

        private static TypeMetadataDto MaterialType() => new TypeMetadataDto
        {
            Id = Material,
            TypeName = "Material",
            Properties = new ChildPropertyMetadataCollection
            {
                new ChildPropertyMetadataDto { Name = "Name", Type = "System.String" },
                new ChildPropertyMetadataDto { Name = "Permittivity", Type = "System.Double", IsOptional = true },
            },
        };

        private static EntityDto Entity(Guid id, string property, string value) => new EntityDto
        {
            Id = id,
            TypeId = Material,
            Properties = new PropertyValueCollection { new PropertyValueDto { Name = property, Type = "System.Double", Value = value } },
        };

        [Fact]
        public void A_library_written_to_its_file_reads_back()
        {
            // False opens the library writable, and AddType and AddEntity write to the file at
            // once, as the reopened service shows.
            var service = new ExtensibleLibraryService(file, false);
            service.AddType(MaterialType());
            service.AddEntity(Entity(Fr4, "Permittivity", "4.3"));

            // The file starts the way the material library checks a library file.
            Assert.Contains("http://melnotro.com/ns/Data/ExtensibleLibraries", File.ReadLines(file).Skip(1).First());
            // True opens it read-only, so the entity read back carries IsReadOnly.
            var reopened = new ExtensibleLibraryService(file, true);
            // Material is given no base type, so it must be the only type listed under Guid.Empty.
            Assert.Equal("Material", reopened.GetInheritedTypes(Guid.Empty).Single().TypeName);
            var fr4 = reopened.GetEntitiesOfType(Material).Single();
            Assert.Equal(Fr4, fr4.Id);
            Assert.Equal("4.3", fr4.Properties.Single(p => p.Name == "Permittivity").Value);
            Assert.True(fr4.IsReadOnly);
        }

        [Fact]
        public void Refused_changes_leave_the_library_as_it_was()
        {
            var service = new ExtensibleLibraryService(file, false);
            service.AddType(MaterialType());

            // The entity names a property, Colour, that Material does not declare.
            Assert.Throws<ValidationException>(() => service.AddEntity(Entity(Fr4, "Colour", "1")));
            // The same type, with the same Id, added a second time.
            Assert.Throws<ArgumentException>(() => service.AddType(MaterialType()));
            // A second type with a fresh id, the same name and no properties.
            Assert.Throws<ValidationException>(() => service.AddType(new TypeMetadataDto { Id = Guid.NewGuid(), TypeName = "Material" }));
            // Fresh services re-read the file, so an empty entity list and a single type show that
            // none of the refused calls reached the file.
            Assert.Empty(new ExtensibleLibraryService(file, false).GetAllEntities());
            Assert.Single(new ExtensibleLibraryService(file, false).GetInheritedTypes(Guid.Empty));

            var readOnly = new ExtensibleLibraryService(file, true);
            // Writing through a read-only service fails, as opposed to the validation failures
            // above.
            Assert.Throws<InvalidOperationException>(() => readOnly.AddEntity(Entity(Fr4, "Permittivity", "4.3")));
            // The stream constructor is given "<x/>", which is well-formed XML but not a library
            // document, and must refuse it with InvalidDataException.
            Assert.Throws<InvalidDataException>(() => new ExtensibleLibraryService(new MemoryStream(new byte[] { (byte)'<', (byte)'x', (byte)'/', (byte)'>' })));
        }
    }
}
