using System;
using System.Collections.Generic;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Tests.GalroZo;
using HostOffer = Melnotro.Edp.PartSearch.Plugin.EdpInteraction.DtoImpl.SupplierPart;
using Xunit;

namespace Melnotro.Tests.PartSearchPlugin
{
    /// <summary>
    /// Part 068's supplier offer as the host adds it to a schematic component: the next free
    /// "Supplier N" / "Supplier Part Number N" pair, and the part's parameters the component lacks
    /// when asked.
    /// </summary>
    public class SupplierOfferDropTests
    {
        [Fact]
        public void An_offer_takes_the_next_free_supplier_pair_and_only_missing_parameters()
        {
            var parameters = new Dictionary<string, string> { ["Supplier 1"] = "Mouser", ["Supplier Part Number 1"] = "M-1", ["Resistance"] = "10k" };
            var component = HostObject.Of<SCHInterfaces.ISchComponent>(new Dictionary<string, Func<object[], object>>
            {
                ["GetState_ParameterByName"] = a => parameters.ContainsKey((string)a[0]) ? HostObject.Of<SCHInterfaces.ISchParameter>(new Dictionary<string, Func<object[], object>>()) : null,
                ["AddParameter"] = a => { parameters[(string)a[1]] = (string)a[2]; return null; },
            });
            var part = new ManufacturerPart { Parameters = new List<Parameter> { new Parameter("Resistance", "22", "k"), new Parameter("Power", "0.1W") } };

            new HostOffer(part, new SupplierPart { SupplierName = "DigiKey", SupplierPartNumber = "D-2" }).AddSupplierPartToSchComponent(component, true);

            Assert.Equal("DigiKey", parameters["Supplier 2"]);
            Assert.Equal("D-2", parameters["Supplier Part Number 2"]);
            Assert.Equal("10k", parameters["Resistance"]);
            Assert.Equal("0.1W", parameters["Power"]);
        }
    }
}
