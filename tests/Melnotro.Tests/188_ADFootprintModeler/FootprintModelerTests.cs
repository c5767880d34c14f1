using System;
using System.IO;
using System.Reflection;
using Melnotro.Tests.HostTests;
using Xunit;

namespace Melnotro.Tests.ADFootprintModeler
{
    /// <summary>
    /// Part 188: the footprint modeler the host's footprint wizard creates by name (the host stand-in,
    /// through DotNetSupport) and asks for a package's STEP model. The OpenCascade kernel is not in the tree,
    /// so the model is refused; the package's parameters are read from the host's parameter string.
    /// </summary>
    public class FootprintModelerTests
    {
        private static readonly Assembly Part = typeof(global::ADFootprintModeler.FootprintModeler).Assembly;

        [Fact]
        public void Without_the_kernel_a_step_model_is_refused_and_no_file_written()
        {
            string file = Path.Combine(Path.GetTempPath(), "soic-" + Guid.NewGuid().ToString("N") + ".step");

            var (code, output) = HostRun.Run("--create", "ADFootprintModeler.FootprintModeler", Path.Combine(HostRun.OutputFolder, "ADFootprintModeler.dll"),
                "CreateStepModel=Type=SOIC|File=" + file + "|Height=1.75|Width=6|StandoffHeight=0.1|BodyWidth=3.9|BodyLength=4.9|PinCount=8|LeadLength=0.8|LeadWidth=0.4|LeadThickness=0.2|AlpahAngle=8|Pitch=1.27");

            Assert.True(code == 0, output);
            Assert.Contains("Host: ADFootprintModeler.FootprintModeler.CreateStepModel: False", output);
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void A_chip_arrays_parameters_are_read_by_name_in_en_US_and_stop_at_the_first_unreadable_one()
        {
            object definition = Activator.CreateInstance(Part.GetType("ADFootprintModeler.ModelDefinition_ChipArray", true), true);
            Func<string, bool> load = p => (bool)definition.GetType().GetMethod("LoadModelParameters").Invoke(definition, new object[] { p });
            Func<string, object> field = n => definition.GetType().GetField(n).GetValue(definition);

            Assert.True(load("height=0.5|BodyWidth=1.6|BODYLENGTH=3.2|HullSideType=1|LeadWidth=0.3|LeadWidth1=0.4|LeadLength=0.2|LeadThickness=0.1|Pitch=0.8|PinCount=8"));
            Assert.Equal(3.2, field("BodyLength"));
            Assert.Equal(8, field("PinCount"));

            Assert.False(load("Height=0.6|BodyWidth=1.6mm|BodyLength=2"));
            Assert.Equal(0.6, field("Height"));
            Assert.Equal(3.2, field("BodyLength"));
        }
    }
}
