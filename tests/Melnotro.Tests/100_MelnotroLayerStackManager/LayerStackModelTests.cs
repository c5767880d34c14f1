/*
 * Checks two rules of the layer stack model on in-memory type metadata. Group lookup walks
 * BaseType until it finds a schema extension linked under "LayerTypeSchemaExtension". Document
 * formats order by version only when both are of the same kind.
 */
using System;
using System.Collections.Generic;
using Melnotro.ExtensibleLibraries.DataSource.Implementation;
using Melnotro.Infrastructure.Collections;
using Melnotro.LayerStackManager;
using Melnotro.LayerStackManager.LayerSchema;
using Xunit;

namespace Melnotro.Tests.LayerStackManagerModel
{
    /// <summary>
    /// Rules of the layer stack model: a layer type's groups come from the nearest type up its
    /// base chain that has a schema extension, and document formats compare only within a kind.
    /// </summary>
    public class LayerStackModelTests
    {
        /// <summary>
        /// Extension carrying only a type ID and groups. The material members answer null and no
        /// test here reads them.
        /// </summary>
        private sealed class SchemaExtension : ILayerTypeSchemaExtension
        {
            public Guid LayerTypeId { get; set; }
            public IEnumerable<string> Groups { get; set; }
            public string MaterialRefPropertyName => null;
            public IReadOnlyHashedCollection<string, IMaterialPropertyMap> MaterialPropertyMaps => null;
        }

        [Fact]
        public void A_layer_type_takes_the_groups_of_the_nearest_extension_up_its_bases()
        {
            var isolation = new TypeMetadata(Guid.NewGuid());
            // core has no extension of its own, so its groups are inherited from isolation through
            // BaseType.
            isolation.LinkedObjects["LayerTypeSchemaExtension"] = new SchemaExtension { Groups = new[] { LayerGroups.Usage_Isolation } };
            var core = new TypeMetadata(Guid.NewGuid()) { BaseType = isolation };
            var plane = new TypeMetadata(Guid.NewGuid()) { BaseType = isolation };
            // plane's own extension hides isolation's, so plane is not an isolation layer even
            // though its base is.
            plane.LinkedObjects["LayerTypeSchemaExtension"] = new SchemaExtension { Groups = new[] { LayerGroups.Usage_Electric_Plane } };

            Assert.True(core.IsIsolation());
            Assert.True(core.BelongsToGroups());
            Assert.False(plane.IsIsolation());
            // GetFirstGroupStartsWith matches by prefix, so Usage_Electric finds
            // Usage_Electric_Plane; BelongsToGroup on the next line needs the exact name and
            // answers false.
            Assert.Equal(LayerGroups.Usage_Electric_Plane, plane.GetFirstGroupStartsWith(LayerGroups.Usage_Electric));
            Assert.False(plane.BelongsToGroup(LayerGroups.Usage_Electric));
            // With no extension anywhere up the chain, GetGroups gives an empty sequence, not
            // null.
            Assert.Empty(new TypeMetadata(Guid.NewGuid()).GetGroups());
        }

        [Fact]
        public void Document_formats_compare_by_version_within_their_kind()
        {
            Assert.True(StackupDocumentFormats.Xml_1_1 > StackupDocumentFormats.Xml_1_0);
            // An Xml and a Kvl format are not ordered at all: both greater-than and less-than
            // answer false.
            Assert.False(StackupDocumentFormats.Kvl_8_0 > StackupDocumentFormats.Xml_1_0);
            Assert.False(StackupDocumentFormats.Kvl_8_0 < StackupDocumentFormats.Xml_1_0);
            // The same version in two kinds is still not equal.
            Assert.False(StackupDocumentFormats.Xml_1_1 == StackupDocumentFormats.XmlExt_1_1);
            Assert.Equal("Unnamed.stackup", StackupDocumentFormats.DefaultDocumentFileName);
        }
    }
}
