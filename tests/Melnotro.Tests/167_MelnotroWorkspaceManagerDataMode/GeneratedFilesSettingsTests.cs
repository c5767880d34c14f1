using Melnotro.WorkspaceManager.DataModel;
using Xunit;

namespace Melnotro.Tests.WorkspaceManagerDataModel
{
    /// <summary>
    /// An output medium's generated-files settings copied (as the output job copies a medium's
    /// settings) and the copy edited.
    /// </summary>
    public class GeneratedFilesSettingsTests
    {
        [Fact]
        public void Opening_an_output_in_CAMtastic_on_a_copy_leaves_the_original_unchanged()
        {
            var original = new GeneratedFilesSettings(null, null);
            var copy = (GeneratedFilesSettings)original.Clone(new GeneratedFilesSettings(null, null));

            copy.OpenOutputs2CAMtastic[1] = true;

            Assert.False(original.OpenOutputs2CAMtastic[1]);
        }
    }
}
