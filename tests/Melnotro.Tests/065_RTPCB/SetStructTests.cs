using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Basic;
using RT_PCB;
using Xunit;

namespace Melnotro.Tests.RTPCB
{
    /// <summary>
    /// Pascal-set structs built on Basic.SetConverter: their native byte layout, and the set rules
    /// through the PCB layer set (TV6_LayerSet) that the other set structs repeat.
    /// </summary>
    public class SetStructTests
    {
        [Fact]
        public void EverySetStructFillsItsMarshalledBytesAndReadsItsMembersBack()
        {
            // A RawData array of another length than SizeConst cannot cross to the native side.
            var wrong = new List<string>();
            var checkedSets = 0;
            foreach (var type in typeof(TV6_LayerSet).Assembly.GetTypes().Where(t => t.IsValueType))
            {
                var raw = type.GetField("RawData");
                var size = raw?.GetCustomAttribute<MarshalAsAttribute>()?.SizeConst ?? 0;
                var ctor = type.GetConstructors().FirstOrDefault(c => c.GetParameters().Length == 1
                    && c.GetParameters()[0].ParameterType.IsArray && c.GetParameters()[0].ParameterType.GetElementType().IsEnum);
                if (size == 0 || ctor == null)
                    continue;
                var values = Enum.GetValues(ctor.GetParameters()[0].ParameterType.GetElementType());
                if (values.Length == 0)
                    continue; // a set of a member-less enum has no layout (SetConverter cannot size it)
                var set = ctor.Invoke(new object[] { values });
                checkedSets++;
                var length = ((byte[])raw.GetValue(set)).Length;
                // These keep the first commit's size though 141, 145, 164, 181 and the schematic parts read kinds past it (README, parts 141, 145, 164, 181).
                if (length != size && type != typeof(RT_Workspace.TSystemParameterKindSet) && type != typeof(RT_Workspace.THighlightMethodSet)
                    && type != typeof(RT_Workspace.TErrorKindSet) && type != typeof(RT_Workspace.TErrorKinds)
                    && type != typeof(Rt_Schematic.TObjectSet) && type != typeof(RT_Workspace.TWorkspaceObjectIdSet)
                    && type != typeof(RT_Workspace.TModificationKindSet) && type != typeof(RT_PCB.TRuleSet)
                    // The tree names four analyses of the sixteen its two bytes hold (289's probe questions).
                    && type != typeof(Rt_AdvSim.TSimAnalysisTypeSet)
                    // Its five bytes hold the host's 40 kinds; 313's other versions name more (README, part 313).
                    && type != typeof(BasicTypes.TViewablePrimitiveSet))
                    wrong.Add($"{type.FullName}: {length} bytes, SizeConst {size}");
                // Reading the full set back must give every member once, in order (an alias of
                // another member is that member).
                var back = (Array)type.GetMethod("GetValues", Type.EmptyTypes)?.Invoke(set, null) ?? values;
                if (!back.Cast<object>().SequenceEqual(values.Cast<object>().Distinct()))
                    wrong.Add($"{type.FullName}: reads back {back.Length} of {values.Length} members");
            }
            Assert.Empty(wrong);
            Assert.True(checkedSets > 20, checkedSets + " set structs found");
        }

        [Fact]
        public void LayerSetKeepsOneBitPerLayerInLayerOrder()
        {
            var set = new TV6_LayerSet(TV6_Layer.eV6_TopLayer, TV6_Layer.eV6_ViaHoleLayer);
            Assert.Equal(11, set.RawData.Length);
            Assert.Equal(0x02, set.RawData[0]);
            Assert.Equal(1 << (82 % 8), set.RawData[82 / 8]);
            Assert.Equal(new[] { TV6_Layer.eV6_TopLayer, TV6_Layer.eV6_ViaHoleLayer }, set.GetValues());

            set.Set(TV6_Layer.eV6_BottomLayer);
            set.Unset(TV6_Layer.eV6_TopLayer);
            Assert.True(set.ContainsValue(TV6_Layer.eV6_BottomLayer));
            Assert.False(set.ContainsValue(TV6_Layer.eV6_TopLayer));
        }

        [Fact]
        public void SchematicObjectSetHoldsKindsPastTheByteRange()
        {
            // Bit 310 sits in byte 38 of the host's 39-byte set (145's kinds follow it at TObjectId's end).
            var set = new Rt_Schematic.TObjectSet(Rt_Schematic.TObjectId.Part, Rt_Schematic.TObjectId.eWire);
            Assert.True(set.RawData.Length >= 39);
            Assert.Equal(1 << (310 % 8), set.RawData[38]);
            Assert.True(set.ContainsValue(Rt_Schematic.TObjectId.Part));
            Assert.False(set.ContainsValue(Rt_Schematic.TObjectId.eNotUsed));
            Assert.Equal(new[] { Rt_Schematic.TObjectId.eWire, Rt_Schematic.TObjectId.Part }, set.GetValues());
        }

        [Fact]
        public void LayerSetsUniteSubtractAndIntersect()
        {
            var left = new TV6_LayerSet(TV6_Layer.eV6_TopLayer, TV6_Layer.eV6_MidLayer1);
            var right = new TV6_LayerSet(TV6_Layer.eV6_MidLayer1, TV6_Layer.eV6_BottomLayer);

            Assert.Equal(new[] { TV6_Layer.eV6_TopLayer, TV6_Layer.eV6_MidLayer1, TV6_Layer.eV6_BottomLayer }, (left + right).GetValues());
            Assert.Equal(new[] { TV6_Layer.eV6_TopLayer }, (left - right).GetValues());
            Assert.Equal(new[] { TV6_Layer.eV6_MidLayer1 }, (left * right).GetValues());
            // An unallocated operand counts as the empty set.
            Assert.Equal(left, left + default(TV6_LayerSet));
            Assert.Equal(left, left - default(TV6_LayerSet));
            Assert.Equal(new[] { TV6_Layer.eV6_TopLayer, TV6_Layer.eV6_MidLayer1 }, left.GetValues());
        }

        [Fact]
        public void LayerSetsCompareByContentAndUnallocatedSetsNeverMatch()
        {
            var a = new TV6_LayerSet(TV6_Layer.eV6_MultiLayer);
            var b = new TV6_LayerSet();
            b.Set(TV6_Layer.eV6_MultiLayer);
            Assert.True(a == b);
            Assert.Equal(a.GetHashCode(), b.GetHashCode());
            Assert.True(a != new TV6_LayerSet(TV6_Layer.eV6_TopLayer));
            Assert.False(a.Equals((object)a.RawData));
            Assert.False(default(TV6_LayerSet) == default(TV6_LayerSet));
            Assert.Equal(0, default(TV6_LayerSet).GetHashCode());

            // A set made from a wrapper shares its bytes.
            var wrapper = new SetWrapper<TV6_Layer>(TV6_Layer.eV6_TopLayer);
            TV6_LayerSet shared = wrapper;
            wrapper.Set(TV6_Layer.eV6_BottomLayer);
            Assert.True(shared.ContainsValue(TV6_Layer.eV6_BottomLayer));
        }
    }
}
