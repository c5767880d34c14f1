using System.Collections.Generic;
using Melnotro.BOM.Schema;
using Xunit;

namespace Melnotro.Tests.BOMEngine
{
    /// <summary>
    /// A parameter defined from two sources keeps the definition of the source that ranks first.
    /// </summary>
    public class ParameterSourceTests
    {
        [Fact]
        public void TheSourceThatRanksFirstKeepsADefinition()
        {
            var definitions = new Dictionary<string, IBomParameterDefinition>();

            definitions.AddDefinition("Manufacturer 1", BomParameterType.String, BomParameterSource.SCH);
            definitions.AddDefinition("Manufacturer 1", BomParameterType.Integer, BomParameterSource.SupplierData);
            Assert.Equal(BomParameterSource.SCH, definitions["Manufacturer 1"].Source);

            definitions.AddDefinition("Manufacturer 1", BomParameterType.String, BomParameterSource.ManuallyEdited);
            Assert.Equal(BomParameterSource.Manual, definitions["Manufacturer 1"].Source);
            definitions.AddDefinition("Manufacturer 1", BomParameterType.String, BomParameterSource.Calculated);
            Assert.Equal(BomParameterSource.Calculated, definitions["Manufacturer 1"].Source);
        }
    }
}
