using System.Collections.Generic;
using Melnotro.Edp.PartSearch.Engine.Interfaces;
using Melnotro.Edp.PartSearch.Engine.Interfaces.PartChoice;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;
using Xunit;

namespace Melnotro.Tests.PartSearchEngineInterfaces
{
    /// <summary>
    /// Part 067's rules: a part choice made from a manufacturer part is the same choice whatever its
    /// record and the case of its names, and matches a part only when both name one; a component
    /// descriptor is known by its kind, GUID and vault, not its human-readable id.
    /// </summary>
    public class PartSearchEngineInterfacesTests
    {
        [Fact]
        public void PartChoicesMatchByProviderPartAndManufacturer()
        {
            var part = new ManufacturerPart { Id = "p1", Manufacturer = "Yageo", PartNumber = "RC0603", ProviderInfo = new PartProviderInfo("Vault", "src-1", PartProviderType.Unknown) };
            var first = PartChoice.Create(part);
            var second = PartChoice.Create(new ManufacturerPart { Id = "P1", Manufacturer = "YAGEO", PartNumber = "rc0603", ProviderInfo = new PartProviderInfo("Vault", "SRC-1", PartProviderType.Unknown) });

            Assert.NotEqual(first.RecordGuid, second.RecordGuid);
            Assert.Single(new HashSet<PartChoice> { first, second });
            Assert.True(first.IsSameManufacturerPartAs(part));

            // A choice without a manufacturer matches nothing, not even itself; a part without a
            // provider matches a choice without a source.
            var unnamed = new PartChoice { PartNumber = "RC0603" };
            Assert.False(unnamed.IsSameManufacturerPartAs(unnamed));
            Assert.True(new PartChoice { Manufacturer = "Yageo", PartNumber = "RC0603", PartSourceGuid = "" }
                .IsSameManufacturerPartAs(new ManufacturerPart { Manufacturer = "yageo", PartNumber = "RC0603" }));
        }

        [Fact]
        public void ComponentDescriptorsAreKnownByKindGuidAndVault()
        {
            var revision = new ComponentDescriptor { Type = ComponentDescriptor.ComponentType.Revision, Guid = "r1", VaultGuid = "v1", Hrid = "CMP-001-0001" };
            var sameRevision = new ComponentDescriptor { Type = ComponentDescriptor.ComponentType.Revision, Guid = "r1", VaultGuid = "v1", Hrid = "other" };
            var item = new ComponentDescriptor { Type = ComponentDescriptor.ComponentType.Item, Guid = "r1", VaultGuid = "v1" };

            Assert.Equal(revision, sameRevision);
            Assert.NotEqual(revision, item);
            var info = revision.ToComponentInfo();
            Assert.Equal((ComponentInfo.ComponentType.Revision, "r1", "v1"), (info.Type, info.Guid, info.VaultGuid));
        }
    }
}
