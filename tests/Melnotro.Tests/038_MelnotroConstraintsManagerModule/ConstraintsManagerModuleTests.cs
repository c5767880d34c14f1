using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Constraints;
using Melnotro.ConstraintsManager.Implementation.Document;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.Scopes;
using Melnotro.ConstraintsManager.Module.PcbIntegrations;
using Melnotro.ConstraintsManager.Module.PcbIntegrations.Mapping;
using Melnotro.ConstraintsManager.Serialization;
using Melnotro.Data.Dimensional;
using Melnotro.Tests.GalroZo;
using RT_PCB;
using Xunit;

namespace Melnotro.Tests.MelnotroConstraintsManagerModule
{
    public class ConstraintsManagerModuleTests
    {
        [Fact]
        public void A_document_saved_as_template_file_reads_back_with_its_constraint()
        {
            var document = new ConstraintDocument();
            document.AddConstraint(new ConstraintData(new ScopeGroupData("GND", ScopeGroupType.Net, false, false, false),
                new IRuleData[] { new RoutingTopologyData() }));
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + PcbDataProvider.DocumentExtension);
            try
            {
                new PcbDataProvider(null, "board.PcbDoc").ExportToFile(document, file);

                using var stream = File.OpenRead(file);
                var template = new ConstraintDocumentXmlSerializer().Deserialize(stream);
                Assert.Equal("GND", template.Constraints.Single().ScopeGroup.Name);
                Assert.Equal(RuleType.RoutingTopology, template.Constraints.Single().Rules.Single().RuleType);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void A_back_drill_oversize_is_written_doubled_and_read_back_halved()
        {
            var values = new Dictionary<string, object>();
            var answers = new Dictionary<string, Func<object[], object>>();
            foreach (var name in new[] { "BackDrillOverSize", "MaxStubLength", "UseTopLayer", "UseBottomLayer", "BackDrillOverSizePositiveTolerance", "BackDrillOverSizeNegativeTolerance" })
            {
                answers["SetState_" + name] = args => { values[name] = args[0]; return null; };
                answers["GetState_" + name] = _ => values[name];
            }
            var rule = HostObject.Of<IPCB_BackDrillingRule>(answers);
            var data = new BackDrillingData { OverSize = 2 * Length.Mil, StubLength = 10 * Length.Mil, UseTopLayer = true };

            PcbIntegrationMapper.MapDataToPcbRule(data, rule, null);
            var read = new BackDrillingData();
            PcbIntegrationMapper.MapPcbRuleToData(rule, read, null);

            Assert.Equal(40000, values["BackDrillOverSize"]);
            Assert.Equal(2, read.OverSize.ConvertTo(LengthUnit.Mil).Value, 6);
            Assert.Equal(10, read.StubLength.ConvertTo(LengthUnit.Mil).Value, 6);
            Assert.True(read.UseTopLayer);
        }

        [Fact]
        public void A_new_clearance_rule_gets_10_mil_between_every_pair_of_object_kinds()
        {
            var clearance = new ClearanceData();

            new RuleDataDefaultValuesProvider(null).SetValues(clearance);

            Assert.Equal(144, clearance.ClearanceByObjectTypeMatrix.Count);
            Assert.All(clearance.ClearanceByObjectTypeMatrix.Values, x => Assert.Equal(10, x.Minimum.ConvertTo(LengthUnit.Mil).Value, 6));
        }
    }
}
