/*
 * Exercises the constraints store's renaming and reload paths. Each test builds a fresh
 * ConstraintsData, changes it through one call and then checks the store's lookups. A rename must
 * move the name-keyed lookups to the new name and drop the old key. Importing a store's own export
 * must not duplicate its clearance filters.
 */
using System;
using System.Linq;
using Melnotro.Sch.Core.Constraints;
using Melnotro.Sch.DataModel;
using Xunit;

namespace Melnotro.Tests.SchCore
{
    /// <summary>
    /// The schematic core's constraints store (139): renamed differential pairs, xNet classes and
    /// differential pair classes are found and renamed by their new names; a reload replaces the
    /// store's clearance filters.
    /// </summary>
    public class ConstraintsDataMendTests
    {
        static ConstraintsDataMendTests()
        {
            // Import and export ask the product features (the standalone context's) for z-axis rules.
            ProcessContext.Context = Context.Standalone;
            ModelContext.Init();
        }

        [Fact]
        public void Reloading_the_exported_data_into_the_same_store_keeps_one_clearance_filter()
        {
            var data = new ConstraintsData();
            data.AddOrUpdateClearanceFilter("F1", "InNet('GND')");

            // Export and Import work on the same store, so filter F1, already present, is read in
            // again. Single fails if the import leaves both the old filter and the re-read one.
            data.Import(data.Export());

            Assert.Equal("F1", data.ClearanceFilters.Single().Name);
        }

        [Fact]
        public void A_differential_pair_class_is_renamed_through_SetConstraintClassName()
        {
            var data = new ConstraintsData();
            var pairClass = data.AddConstraintDifferentialPairClass("DP_CLASS", false);

            // SetConstraintClassName returns true when it renames. The class object that
            // AddConstraintDifferentialPairClass returned then reports the new name itself.
            Assert.True(data.SetConstraintClassName(pairClass.ObjectId, "HIGH_SPEED"));
            Assert.Equal("HIGH_SPEED", pairClass.Name);
        }

        [Fact]
        public void A_renamed_differential_pair_is_found_by_its_new_name_only()
        {
            var data = new ConstraintsData();
            var id = Guid.NewGuid();
            data.AddConstraintDifferentialPairIfDoesNotExist(id, "USB", Guid.NewGuid(), Guid.NewGuid());

            Assert.True(data.SetDifferentialPairName(id, "USB_D"));

            Assert.True(data.TryGetConstraintDifferentialPairByDifferentialPairName("USB_D", out var pair));
            Assert.Equal(id, pair.ObjectId);
            Assert.False(data.TryGetConstraintDifferentialPairByDifferentialPairName("USB", out _));
        }

        [Fact]
        public void A_renamed_xNet_class_is_mapped_by_its_new_name_only()
        {
            var data = new ConstraintsData();
            var xNetClass = data.AddConstraintxNetClass("POWER", false);

            // The arguments are the class id, the new name and the old name, in that order.
            // Afterwards the name map must hold SUPPLY for that id and no POWER key.
            Assert.True(data.RenameConstraintxNetClass(xNetClass.ObjectId, "SUPPLY", "POWER"));

            Assert.Equal(xNetClass.ObjectId, data.XNetClassName2ConstraintxNetClassId["SUPPLY"]);
            Assert.False(data.XNetClassName2ConstraintxNetClassId.ContainsKey("POWER"));
        }
    }
}
