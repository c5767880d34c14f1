using System.Linq;
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Core.Utils;
using Xunit;

namespace Melnotro.Tests.SchCore
{
    /// <summary>
    /// Rules of the schematic core (139) its design model rests on: a bus label's range read into
    /// its signals (the bus kind the host's enum gives), and a multi-part component's slot names
    /// by the naming the preferences choose.
    /// </summary>
    public class SchCoreTests
    {
        [Fact]
        public void BusLabelsGiveTheirSignalsInTheirOrderAndOtherLabelsOnlyThemselves()
        {
            var descending = BusSignals.Create("DATA[7..4]");
            Assert.True(descending.IsBusSignalsLabel());
            Assert.Equal(4, descending.Count());
            Assert.Equal(new[] { "DATA7", "DATA6", "DATA5", "DATA4" }, descending.GetSignals());

            var unnumbered = BusSignals.Create("D[x..3]");
            Assert.True(unnumbered.IsBusSignalsLabel());
            Assert.Equal(0, unnumbered.Count());

            var net = BusSignals.Create("NET1");
            Assert.False(net.IsBusSignalsLabel());
            Assert.Equal(new[] { "NET1" }, net.GetSignals().ToArray());
        }

        [Fact]
        public void SlotIdsFollowTheMultiPartNaming()
        {
            Assert.Equal("B", PartUtils.GetSlotId(2, MultiPartNaming.eAlpha));
            Assert.Equal(".2", PartUtils.GetSlotId(2, MultiPartNaming.eNumericDotSeparated));
            Assert.Equal(":2", PartUtils.GetSlotId(2, MultiPartNaming.eNumericColonSeparated));
        }
    }
}
