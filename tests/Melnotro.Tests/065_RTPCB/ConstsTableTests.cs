/*
 * Loads the assembly that holds TV6_LayerSet and checks its lookup tables, both by reflection and
 * by reading xPCBTypes.Consts directly. One test runs every static constructor, so a table built
 * with a duplicate key fails here and names its type. Another pairs each enum with its Consts
 * class and compares First and Last to the enum's lowest and highest members. The rest check fixed
 * spellings, that every listed kind has a name, and how the lists relate: disjoint sets, a subset,
 * a shared order and the layer layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using RT_PCB;
using Xunit;
using PcbConsts = xPCBTypes.Consts;

namespace Melnotro.Tests.RTPCB
{
    /// <summary>
    /// The part's lookup tables (Consts classes) and the rules their comments state between tables.
    /// </summary>
    public class ConstsTableTests
    {
        /// <summary>
        /// The reflective tests scan every type in this assembly.
        /// </summary>
        private static readonly Assembly Part = typeof(TV6_LayerSet).Assembly;

        [Fact]
        public void EveryStaticTableOfThePartBuildsWithoutDuplicateKeys()
        {
            // A repeated key in a Dictionary.Add or initializer breaks the whole type with
            // TypeInitializationException.
            var failed = new List<string>();
            // Only types with a static constructor are run. Open generic types are skipped because
            // their class constructor cannot run without type arguments.
            foreach (var type in Part.GetTypes().Where(t => t.TypeInitializer != null && !t.ContainsGenericParameters))
            {
                // Failures are collected instead of stopping at the first one, so a single run
                // lists every failing type with its inner message.
                try { RuntimeHelpers.RunClassConstructor(type.TypeHandle); }
                catch (TypeInitializationException e) { failed.Add(type.FullName + ": " + e.InnerException?.Message); }
            }
            Assert.Empty(failed);
        }

        [Fact]
        public void RangeBoundsOfEachEnumAreItsLowestAndHighestMembers()
        {
            // "Bounds for iterating every level; if a level is added, Last must move with it."
            var wrong = new List<string>();
            var checkedBounds = 0;
            foreach (var type in Part.GetTypes().Where(t => t.Name.EndsWith("Consts")))
            {
                var first = type.GetField("First", BindingFlags.Public | BindingFlags.Static);
                var last = type.GetField("Last", BindingFlags.Public | BindingFlags.Static);
                // A type counts only when both fields exist and share one enum type, and the class
                // is named after that enum plus 'Consts'. For example, an enum TV6_Layer would
                // pair with TV6_LayerConsts.
                if (first == null || last == null || !first.FieldType.IsEnum || first.FieldType != last.FieldType
                    || type.Name != first.FieldType.Name + "Consts")
                    continue;
                checkedBounds++;
                // Values are converted to long so enums of any underlying integer type compare the
                // same way.
                var values = Enum.GetValues(first.FieldType).Cast<object>().Select(Convert.ToInt64).ToArray();
                if (Convert.ToInt64(first.GetValue(null)) != values.Min() || Convert.ToInt64(last.GetValue(null)) != values.Max())
                    wrong.Add(type.FullName);
            }
            Assert.Empty(wrong);
            // Requiring more than 100 pairs stops the test from passing when the name filter finds
            // nothing.
            Assert.True(checkedBounds > 100, checkedBounds + " bound pairs found");
        }

        [Fact]
        public void TablesGiveTheirOwnSpellingsNotTheEnumNames()
        {
            // The tables hold their own strings, so the signal-class scope reads 'xSignal' rather
            // than the enum member name.
            Assert.Equal("xSignal", PcbConsts.cRuleScopeStrings[TScopeKind.eScopeKindSignalClass]);
            // These two scopes reuse the strings kept in the expression constants.
            Assert.Equal(PcbConsts.cExpression_InPolygon, PcbConsts.cRuleScopeStrings[TScopeKind.eScopeKindInPolygon]);
            Assert.Equal(PcbConsts.cExpression_WithinRoom, PcbConsts.cRuleScopeStrings[TScopeKind.eScopeKindWithinRoom]);
            Assert.Equal("SameNetOnly", PcbConsts.cNetScopeStrings[TNetScope.eNetScope_SameNetOnly]);
            Assert.Equal("PolyRegion", PcbConsts.cObjectIdStrings[TObjectId.eRegionObject]);
        }

        [Fact]
        public void EveryObjectKindAndScopeKindListedHasADisplayName()
        {
            // "Every kind in the object-kind arrays further down has a name here."
            var objectLists = new[] { PcbConsts.GroupObjects, PcbConsts.SpatialGroupObjects, PcbConsts.LayerIndependantObjects, PcbConsts.PrimitiveObjects };
            // Distinct lists each unnamed kind only once in the failure.
            Assert.Empty(objectLists.SelectMany(l => l).Where(k => !PcbConsts.cObjectIdStrings.ContainsKey(k)).Distinct());
            var scopeLists = new[] { PcbConsts.cRuleScopeKind_Default, PcbConsts.cRuleScopeKind_Simple, PcbConsts.cRuleScopeKind_Single, PcbConsts.cRuleScopeKind_Dual };
            Assert.Empty(scopeLists.SelectMany(l => l).Where(k => !PcbConsts.cRuleScopeStrings.ContainsKey(k)).Distinct());
            // Single and dual scope lists do not overlap, and neither holds Board or Advanced.
            Assert.Empty(PcbConsts.cRuleScopeKind_Single.Intersect(PcbConsts.cRuleScopeKind_Dual));
            Assert.DoesNotContain(TScopeKind.eScopeKindBoard, PcbConsts.cRuleScopeKind_Single.Concat(PcbConsts.cRuleScopeKind_Dual));
            Assert.DoesNotContain(TScopeKind.eScopeKindAdvanced, PcbConsts.cRuleScopeKind_Single.Concat(PcbConsts.cRuleScopeKind_Dual));
        }

        [Fact]
        public void EveryAttributeShownInTheExplorerCanBeFiltered()
        {
            // Every key of the explorer attribute table must also be a key of the filter table.
            var missing = PcbConsts.cPrimitiveAttributeStrings_Explorer.Keys.Where(k => !PcbConsts.cPrimitiveAttributeStrings_Filter.ContainsKey(k));
            Assert.Empty(missing);
        }

        [Fact]
        public void RuleKindListsKeepTheirStatedRelations()
        {
            // A rule is unary or binary, not both.
            Assert.Empty(PcbConsts.UnaryRuleSet.Intersect(PcbConsts.BinaryRuleSet));
            // The old rule section starts with the version-3 rules in the same order.
            Assert.Equal(PcbConsts.kVersion3Rules, PcbConsts.cOldRuleSection.Take(PcbConsts.kVersion3Rules.Length).ToArray());
            // Every obsolete rule lies in the old rule section, since Subset takes the expected
            // superset first.
            Assert.Subset(new HashSet<TRuleKind>(PcbConsts.cOldRuleSection), new HashSet<TRuleKind>(PcbConsts.cObsoleteRules));
            // Each rule kind sits under one category at most.
            var categories = new[] { PcbConsts.cElectricalRules, PcbConsts.cRoutingRules, PcbConsts.cSMTRules, PcbConsts.cMaskRules,
                PcbConsts.cPlaneRules, PcbConsts.cTestpointRules, PcbConsts.cManufacturingRules, PcbConsts.cHighSpeedRules, PcbConsts.cPlacementRules };
            // Grouping all category lists together finds any kind listed twice, whether in two
            // categories or twice in one.
            Assert.Empty(categories.SelectMany(c => c).GroupBy(k => k).Where(g => g.Count() > 1).Select(g => g.Key));
        }

        [Fact]
        public void V6ElectricalLayersRunSignalLayersThenPlanes()
        {
            var layers = PcbConsts.V6_ElectricalLayers;
            // Index 0 is the top layer, 31 the bottom layer and 32 the first internal plane. So 32
            // entries come before the planes and 16 come after.
            Assert.Equal(48, layers.Length);
            Assert.Equal(TV6_Layer.eV6_TopLayer, layers[0]);
            Assert.Equal(TV6_Layer.eV6_BottomLayer, layers[31]);
            Assert.Equal(TV6_Layer.eV6_InternalPlane1, layers[32]);
            // No layer appears twice.
            Assert.Equal(layers.Length, layers.Distinct().Count());
        }
    }
}
