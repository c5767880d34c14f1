/*
 * Tests how BOMSerializer turns a CAD assembly tree into BOM documents of the multi-level, flat
 * and single-level kinds. Entity is a fixed CAD entity whose source id is its name and whose
 * children are counted instances. Serializer builds the tree once for each test and passes only
 * the root to a serializer with an empty configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelsaRix.ConfigurationStore.Enums;
using SelsaRix.ConfigurationStore.Models;
using SelsaRix.Serializer;
using SelsaRix.Serializer.Model;
using Xunit;

namespace Melnotro.Tests.SelsaRixSerializer
{
    /// <summary>
    /// The serializer's job: a CAD assembly tree becomes the BOM documents sent as JSON. Tree used:
    /// TOP holds 2 x SUB, SUB holds 3 x BOLT.
    /// </summary>
    public class BOMSerializerTests
    {
        /// <summary>
        /// Every property but Name, Type and Items returns a constant, so the BOM content depends
        /// only on the tree's shape and counts.
        /// </summary>
        private sealed class Entity : ICADEntity
        {
            public Entity(string name, CADEntityType type, params CADEntityInstance[] items)
            {
                Name = name;
                Type = type;
                Items = items;
            }

            public string SourceId => Name;
            public string Name { get; }
            public string FilePath => "/cad/" + Name + ".asm";
            public CADEntityType Type { get; }
            public string ConfigurationName => "Default";
            public bool IsVirtual => false;
            public bool IsPurchased => false;
            public bool IsExcludedFromBOM => false;
            public string BOMExcludReason => null;
            public string CreatedBy => "tester";
            public DateTime CreationTime => new DateTime(2024, 1, 2, 3, 4, 5);
            public IEnumerable<CADEntityInstance> Items { get; }
            public IEnumerable<CADProperty> Properties => Enumerable.Empty<CADProperty>();
            public CADReferenceData Thumbnail => null;
            public IEnumerable<CADFileReference> FileReferences => Enumerable.Empty<CADFileReference>();
        }

        private sealed class Context : SerializerContext
        {
            public override string SourceProductVersion => "1.0";
            public override string SourceProductName => "Test CAD";
        }

        private static BOMSerializer Serializer()
        {
            var bolt = new Entity("BOLT", CADEntityType.Part);
            var sub = new Entity("SUB", CADEntityType.Assembly, new CADEntityInstance(bolt, 3));
            var top = new Entity("TOP", CADEntityType.Assembly, new CADEntityInstance(sub, 2));
            // Only the root is passed in. SUB and BOLT are reached through the instances in each
            // entity's Items.
            return new BOMSerializer(new[] { top }, new Context { Configuration = new ConfigurationModel() });
        }

        [Fact]
        public void MultiLevelBom_PutsTheRootAssemblyFirstAndNestsItsChildrenWithTheirOwnQuantities()
        {
            var items = Serializer().GetBoMObject(EBOMType.EBOM_MultiLevel).BoMStructure.bomdocument.Single().items;

            var top = Assert.Single(items);
            // The source id carries a suffix after an underscore, so only its first part is
            // compared with the name.
            Assert.Equal("TOP", top.sourceId.Split('_')[0]);
            // The root assembly appears once, with quantity 1.
            Assert.Equal(1f, top.quantity);
            var sub = Assert.Single(top.items);
            // Each nested row keeps the count from its parent's instance, not a product of counts.
            Assert.Equal(2f, sub.quantity);
            var bolt = Assert.Single(sub.items);
            Assert.Equal(3f, bolt.quantity);
            // Levels count from 0 at the root, so BOLT, two levels down, has level 2.
            Assert.Equal(2, bolt.itemLevel);
        }

        [Fact]
        public void Ebom_FlattensTheSubassemblyAndMultipliesTheQuantities()
        {
            var items = Serializer().GetBoMObject(EBOMType.EBOM).BoMStructure.bomdocument.Single().items;

            // The subassembly row is dropped, and only the part remains.
            var bolt = Assert.Single(items);
            Assert.Equal("Part", bolt.type);
            // BOLT's quantity is multiplied along the path: 2 SUB × 3 BOLT = 6.
            Assert.Equal(6f, bolt.quantity);
        }

        [Fact]
        public void SingleLevelBom_KeepsOnlyTheDirectChildren()
        {
            var sub = Serializer().GetBoMObject(EBOMType.EBOM_SingleLevel).BoMStructure.bomdocument.Single().items.Single();

            // A single-level BOM has only the root's direct child, SUB, and its items are null
            // rather than an empty list.
            Assert.Null(sub.items);
        }
    }
}
