/*
 * Checks that ProjectSynchronization's loading locks follow a rename. A is locked, renamed to B
 * and released as B; locking the old path A again must then mark only A as loading.
 */
using Melnotro.Sch.Core.Model;
using Xunit;

namespace Melnotro.Tests.SchCore
{
    public class ProjectSynchronizationMendTests
    {
        [Fact]
        public void A_renamed_document_loaded_again_under_its_old_path_is_loading()
        {
            var synchronization = new ProjectSynchronization();
            synchronization.SetDocumentLoadingLock(@"C:\P\A.SchDoc");
            synchronization.DocumentRenamed(@"C:\P\A.SchDoc", @"C:\P\B.SchDoc");
            synchronization.ReleaseDocumentLoadingLock(@"C:\P\B.SchDoc");

            synchronization.SetDocumentLoadingLock(@"C:\P\A.SchDoc");

            Assert.True(synchronization.IsDocumentLoading(@"C:\P\A.SchDoc"));
            Assert.False(synchronization.IsDocumentLoading(@"C:\P\B.SchDoc"));
        }
    }
}
