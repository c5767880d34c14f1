/*
 * Replicates a no-ERC marker set to suppress only unconnected-wire errors, and checks that the
 * copy carries exactly that set.
 */
using Melnotro.Sch.DataModel.Objects;
using Rt_Schematic;
using RT_Workspace;
using Xunit;

namespace Melnotro.Tests.SchDataModel
{
    /// <summary>
    /// A no-ERC marker that suppresses only some error kinds, replicated.
    /// </summary>
    public class SchDataNoERCMendTests
    {
        [Fact]
        public void A_replica_suppresses_the_same_error_kinds()
        {
            var noErc = new SchDataNoERC(null, TObjectId.eNoERC);
            var kinds = new TErrorKindSet(TErrorKind.eError_UnconnectedWire);
            // The set is passed by ref, as the setter's signature requires.
            noErc.SetErrorKindSetToSuppress(ref kinds);

            var replica = (SchDataNoERC)noErc.Replicate();

            Assert.Equal(new[] { TErrorKind.eError_UnconnectedWire }, replica.GetErrorKindSetToSuppress().GetValues());
        }
    }
}
