using Basic;
using Xunit;

namespace Melnotro.Tests.RtBasic
{
    /// <summary>
    /// Pascal sets as bytes: a value's bit is counted from byte zero.
    /// </summary>
    public class SetConverterTests
    {
        private enum FromEight { Eight = 8, Nine = 9, Seventeen = 17 }

        [Fact]
        public void AnEnumStartingAtEightKeepsItsTopMember()
        {
            byte[] raw = SetConverter<FromEight>.SetToByteArray(new[] { FromEight.Eight, FromEight.Seventeen });

            Assert.Equal(new[] { FromEight.Eight, FromEight.Seventeen }, SetConverter<FromEight>.ByteArrayToSet(raw));
        }
    }
}
