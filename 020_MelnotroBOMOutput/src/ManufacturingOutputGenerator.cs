/*
 * Manufacturing BOM generator with no behaviour of its own: construction passes both
 * configurations to BomOutputGenerator, which does all the generation.
 */
using Melnotro.BOM.Export;
using Melnotro.BOM.Export.Excel;
using Melnotro.BOM.Output.Config;
using Melnotro.BOM.Output.OutputJob;
using Rt_EDMS;
using RT_Outputs;
using RT_Workspace;

namespace Melnotro.BOM.Output
{
    internal class ManufacturingOutputGenerator : BomOutputGenerator
    {
        public ManufacturingOutputGenerator(OutputConfiguration outputConfiguration, IBomOutputConfiguration configuration) :
            base(outputConfiguration, configuration)
        {
        }
    }
}
