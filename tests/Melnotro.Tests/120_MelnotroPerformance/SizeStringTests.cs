using Melnotro.Performance;
using Xunit;

namespace Melnotro.Tests.PerformanceWinAPI
{
    /// <summary>
    /// Sizes given as text ("4K", "2M" ...) read in binary units.
    /// </summary>
    public class SizeStringTests
    {
        [Theory]
        [InlineData("512", 512L)]
        [InlineData(" 4k ", 4096L)]
        [InlineData("2M", 2L * 1024 * 1024)]
        [InlineData("1G", 1024L * 1024 * 1024)]
        [InlineData("lots", 0L)]
        [InlineData(null, 0L)]
        public void ToSizeInBytes(string text, long expected)
        {
            Assert.Equal(expected, text.ToSizeInBytes());
        }
    }
}
