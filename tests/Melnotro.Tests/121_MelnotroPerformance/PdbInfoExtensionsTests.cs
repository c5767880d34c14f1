/*
 * Tests IsNullOrEmpty on PDB records, using a local record that counts as empty when its GUID is
 * Guid.Empty.
 */
using System;
using Melnotro.Performance;
using Xunit;

namespace Melnotro.Tests.Performance
{
    public class PdbInfoExtensionsTests
    {
        private sealed class PdbInfo : IPdbInfo
        {
            public Guid PdbGuid { get; set; }
            public int PdbAge { get; set; }
            public string PdbName { get; set; }
            public bool IsEmpty => PdbGuid == Guid.Empty;
            public bool IsEqualTo(IPdbInfo other) => other.PdbGuid == PdbGuid;
        }

        [Fact]
        public void MissingAndEmptyRecordsCountAlikeAndOnlyAFilledOneIsKept()
        {
            // Called on a null reference through the extension method, which answers true instead
            // of throwing.
            Assert.True(((IPdbInfo)null).IsNullOrEmpty());
            // The default PdbGuid is Guid.Empty, so this record is empty.
            Assert.True(new PdbInfo().IsNullOrEmpty());
            Assert.False(new PdbInfo { PdbGuid = Guid.NewGuid(), PdbAge = 1, PdbName = "a.pdb" }.IsNullOrEmpty());
        }
    }
}
