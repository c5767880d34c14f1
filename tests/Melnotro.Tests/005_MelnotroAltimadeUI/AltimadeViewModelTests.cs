using System;
using System.Collections.Generic;
using Melnotro.Altimade.Contracts.Enums;
using Melnotro.Altimade.Contracts.Model;
using Melnotro.Altimade.UI.ViewModels.ViewModelItems;
using Melnotro.Tests.GalroZo;
using Xunit;

namespace Melnotro.Tests.AltimadeUI
{
    /// <summary>
    /// The Altimade panel's submitted orders: each summary by its stage. (The repository's
    /// interface names the WPF-Forms interop, which Mono lacks, so nothing here stands in for it.)
    /// </summary>
    public class AltimadeViewModelTests
    {
        private static ISubmittedOrder Order(ManufacturingStage stage, int boards) =>
            HostObject.Of<ISubmittedOrder>(new Dictionary<string, Func<object[], object>>
            {
                ["get_Stage"] = _ => stage,
                ["get_BoardCount"] = _ => boards,
                ["get_ExpectedDate"] = _ => new DateTime(2026, 3, 5),
            });

        [Fact]
        public void An_order_in_shipping_has_no_date_and_a_complete_one_is_delivered()
        {
            Assert.Equal("3 boards", new OrderInfoViewModel(null, Order(ManufacturingStage.Shipping, 3)).OrderDescription);
            Assert.StartsWith("1 board, Delivered by ", new OrderInfoViewModel(null, Order(ManufacturingStage.Complete, 1)).OrderDescription);
            Assert.StartsWith("2 boards, Delivery by ", new OrderInfoViewModel(null, Order(ManufacturingStage.Manufacturing, 2)).OrderDescription);
        }
    }
}
