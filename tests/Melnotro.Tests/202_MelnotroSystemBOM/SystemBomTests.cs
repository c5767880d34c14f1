/*
 * Checks that a system BOM survives a round trip through a stream with its quantities, captions
 * and system columns. It also checks how an item picks a quantity or a price for a variant. Each
 * round trip saves to a MemoryStream, rewinds it and loads it again.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.SystemBOM;
using Xunit;

namespace Melnotro.Tests.SystemBOM
{
    public class SystemBomTests
    {
        [Fact]
        public void SavedAndLoaded_ParameterNamesThatAreNoXmlNamesComeBackUnderTheirCaptions()
        {
            var item = new BomItem();
            item.Parameters["Designator"] = "R1";
            // The value holds the control character U+0001, which XML text cannot carry. The name
            // starts with a digit, so it is not a valid XML name.
            item.Parameters["1uF.Value"] = "bad\u0001text";
            item.Parameters["Quantity"] = "2";
            var bom = new Melnotro.SystemBOM.SystemBom { ParameterSources = new Dictionary<string, string>(), ProductionQuantity = 5, Currency = "EUR" };
            bom.Items.Add(item);

            var stream = new MemoryStream();
            bom.Save(stream);
            // The stream has to be rewound after Save, or Load would start reading at its end.
            stream.Position = 0;
            var loaded = Melnotro.SystemBOM.SystemBom.Load(stream);

            Assert.Equal(5u, loaded.ProductionQuantity);
            var back = Assert.Single(loaded.Items);
            // Designator and Quantity are read back from the generic parameters as typed
            // properties. The quantity "2" becomes the unsigned value 2.
            Assert.Equal("R1", back.Designator);
            // "1uF.Value" is written as the attribute _1uF_Value, its invalid character stripped.
            Assert.Equal("badtext", back.Parameters["1uF.Value"]);
            Assert.Equal(2u, back.Quantity);
        }

        [Fact]
        public void ASystemColumnWhoseNameIsNoXmlNameStaysSystemUnderItsCaption()
        {
            var item = new BomItem();
            item.Parameters["Designator"] = "R1";
            item.Parameters["1uF.Value"] = "10k";
            // The column is flagged as a system parameter under its caption, not under the
            // attribute name it is written as.
            item.SystemParameters.Add("1uF.Value");
            var bom = new Melnotro.SystemBOM.SystemBom { ParameterSources = new Dictionary<string, string>() };
            bom.Items.Add(item);

            var stream = new MemoryStream();
            bom.Save(stream);
            stream.Position = 0;
            var back = Assert.Single(Melnotro.SystemBOM.SystemBom.Load(stream).Items);

            // After the round trip the system flag is still attached to the caption "1uF.Value".
            Assert.Equal(new[] { "1uF.Value" }, back.SystemParameters);
        }

        [Fact]
        public void AVariantWithoutItsOwnQuantityOrPriceTakesTheBaseOnes()
        {
            var item = new BomItem();
            item.Parameters["quantity"] = "3";
            item.Parameters["Quantity@V1"] = "7";
            item.Parameters["Price"] = "1.5";
            item.Parameters["Price@V2"] = "1,5";
            // V1 has its own "Quantity@V1" entry, so its quantity is 7.
            Assert.Equal(7u, item.QuantityForVariant("V1"));
            // V2 has no quantity of its own, so it takes 3 from the base entry, which is written
            // in lower case as "quantity".
            Assert.Equal(3u, item.QuantityForVariant("V2"));
            Assert.Equal(1.5, item.PriceForVariant("V2"));
        }
    }
}
