/*
 * Checks that HarnessConnectionPointConnector reads its pins from stored state by index. Entries
 * with an empty or null id are left out, and the rest keep their order; the auto-assigned flag is
 * passed through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Tests.GalroZo;
using Xunit;

namespace Melnotro.Tests.HarLayoutDrawing
{
    public class HarLayoutDrawingTests
    {
        [Fact]
        public void ConnectionPointConnectorKeepsTheStoredPinsThatHaveAnId()
        {
            // Four stored slots, two of which have no id: one empty and one null.
            var pins = new[] { "P1", "", null, "P2" };
            var data = HostObject.Of<ISchDataHarnessLayoutConnectionPointConnector>(new Dictionary<string, Func<object[], object>>
            {
                ["GetState_PinsCount"] = _ => pins.Length,
                ["GetState_PinId"] = a => pins[(int)a[0]],
                ["get_IsAutoAssigned"] = _ => true,
            });

            var connector = new HarnessConnectionPointConnector(new Layer2Id("C1"), data);

            // Only P1 and P2 remain, in their stored order.
            Assert.Equal(new[] { "P1", "P2" }, connector.ConnectedPinsIds.Select(id => id.ToString()));
            Assert.True(connector.IsAutoAssigned);
        }
    }
}
