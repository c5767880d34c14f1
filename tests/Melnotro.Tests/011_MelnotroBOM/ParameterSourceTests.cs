/*
 * Checks which source wins when a parameter is defined more than once. Also checks that the
 * parameter factory builds typed parameters for the decimal and number types and rejects an
 * unknown type.
 */
using System.Collections.Generic;
using Melnotro.BOM.Schema;
using Xunit;

namespace Melnotro.Tests.BOMEngine
{
    /// <summary>
    /// A parameter defined from two sources keeps the definition of the source that ranks first;
    /// the other names of the parameter types make parameters of their kind.
    /// </summary>
    public class ParameterSourceTests
    {
        [Fact]
        public void TheSourceThatRanksFirstKeepsADefinition()
        {
            var definitions = new Dictionary<string, IBomParameterDefinition>();

            // The later SupplierData definition does not displace SCH, which ranks ahead of it.
            definitions.AddDefinition("Manufacturer 1", BomParameterType.String, BomParameterSource.SCH);
            definitions.AddDefinition("Manufacturer 1", BomParameterType.Integer, BomParameterSource.SupplierData);
            Assert.Equal(BomParameterSource.SCH, definitions["Manufacturer 1"].Source);

            // ManuallyEdited is stored as Manual and displaces SCH; Calculated then displaces
            // Manual. The asserts thus imply the order Calculated, Manual, SCH, SupplierData.
            definitions.AddDefinition("Manufacturer 1", BomParameterType.String, BomParameterSource.ManuallyEdited);
            Assert.Equal(BomParameterSource.Manual, definitions["Manufacturer 1"].Source);
            definitions.AddDefinition("Manufacturer 1", BomParameterType.String, BomParameterSource.Calculated);
            Assert.Equal(BomParameterSource.Calculated, definitions["Manufacturer 1"].Source);
        }

        [Fact]
        public void TheOtherTypeNamesMakeParametersOfTheirKind()
        {
            // Values are parsed from text: "1.5" reads back as the double 1.5 and "40" as the int
            // 40.
            var price = BomSchema.Factory.CreateParameter("Unit Price 1", "1.5", BomParameterType.Decimal, null, BomParameterSource.SupplierData, false, null);
            var stock = BomSchema.Factory.CreateParameter("Stock 1", "40", BomParameterType.Number, null, BomParameterSource.SupplierData, false, null);

            Assert.Equal(1.5, price.GetValue<double>());
            Assert.Equal(40, stock.GetValue<int>());
            // A type value outside the declared ones makes creation throw BomException instead of
            // returning a parameter.
            Assert.Throws<Melnotro.BOM.BomException>(() => BomSchema.Factory.CreateParameter("X", "1", (BomParameterType)200, null, BomParameterSource.SCH, false, null));
        }
    }
}
