/*
 * Tests the shared types that component search sources and views rely on. Found is the smallest
 * concrete AbstractComponentInfo: its constructor passes fixed ids to the base, sets ItemGuid and
 * sets the displayed values, and every abstract action is stubbed out. The tests check the managed
 * flag, lookup of values by name, FiltersToApply with nothing to filter on, and FilterGroup.Copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.Dto;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component.Previews;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Edp.Search.Common.Interfaces.Dto.ServerObjects;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.WhereUsed.Interfaces;
using Xunit;

namespace Melnotro.Tests.ComponentSearchInterfaces
{
    /// <summary>
    /// What the component search's sources and views rest on: a found component is managed when it
    /// is a server item, its displayed values are read by name; a copied filter group keeps its
    /// values and range; a request without parameter filters has none to apply.
    /// </summary>
    public class ComponentSearchInterfacesTests
    {
        private sealed class Found : AbstractComponentInfo
        {
            /// <summary>
            /// A null itemGuid makes a local component. Any other value makes a server item.
            /// </summary>
            public Found(string itemGuid, IDictionary<string, string> values) : base("g", "R1", "Resistors")
            {
                ItemGuid = itemGuid;
                // The values are set through the base class's own setter, so lookup by name goes
                // through the base's code.
                SetDisplayedParametersValues(values);
            }

            public override bool IsPlacementAvailable => false;
            public override bool IsDragDropAvailable => false;
            public override bool CanEditSymbol => false;
            public override bool CanEditFootprint => false;
            public override bool CanCreateOrEditPCL => false;
            public override void EditSymbol() { }
            public override void EditFootprint(string guid) { }
            public override uint GetRevisionStateColor() => 0;
            public override Task<RevisionInfoDto> GetRevisionInfoAsync() => null;
            public override Task<ComponentModels> GetModelsAsync() => null;
            public override Task<List<ItemLinkDto>> GetItemLinks() => null;
            public override Task<string> GetDataSheetPathAsync(string itemGuid, string fileName) => null;
            public override Task PlaceAsync(SchPreview schPreview, int symbolPartIndex, PcbPreview pcbPreview, SimPreview simPreview, DateTime startTime) => null;
            public override Task DragAndDropAsync(DragAndDropDetails dragAndDropDetails, DateTime startTime) => null;
            public override Task<IEnumerable<ManufacturerPart>> GetSupplyChainAsync() => null;
            public override Task<IWhereUsedEntity> GetWhereUsedAsync() => null;
            public override Task<Revision> GetRevisionForReplace() => null;
        }

        [Fact]
        public void ServerItemsAreManagedAndValuesAreReadByName()
        {
            // The dictionary ignores case, and the test later reads the entry as "value", in lower
            // case.
            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { "Value", "10k" } };
            var local = new Found(null, values);
            var managed = new Found("item-1", values);

            Assert.False(local.IsManaged);
            Assert.True(managed.IsManaged);
            Assert.Equal("10k", managed.DisplayedParametersValuesByName["value"]);
            // Building FiltersToApply with null for both filter arguments leaves an empty
            // FieldFilters collection rather than null.
            Assert.Empty(new FiltersToApply(null, null, true).FieldFilters);
        }

        [Fact]
        public void CopiedFilterGroupKeepsItsValuesAndRange()
        {
            // The filter group holds a single value, a range of 1 to 10, and true for its IsRange
            // flag.
            var group = new FilterGroup("res", "Resistance", "Resistance", true, new List<ParameterFilterValue> { new("1", "10k", 3) }, 1, 10, true, ValueDescriptor.Default);
            var copy = group.Copy();

            // The copy gets its own values collection, so changes to it do not reach the original.
            // The values inside still compare equal.
            Assert.NotSame(group.Values, copy.Values);
            Assert.Equal(group.Values.Single(), copy.Values.Single());
            Assert.True(copy.IsRange);
            Assert.Equal((1d, 10d), (copy.Min, copy.Max));
        }
    }
}
