/*
 * Checks the link command of an upload session when no link pairs are given. CommandManager sweeps
 * the session's catalog entries and marks each one not yet Completed as an internal catalog error.
 * It leaves finished catalogs and entries of other types untouched. The save callback registered
 * beforehand counts how often the status is persisted, and the command must be gone once it has
 * finished.
 */
using System.Collections.Generic;
using SelsaRix.UploaderWcfServiceLibrary;
using SelsaRix.UploaderWcfServiceLibrary.Session;
using Xunit;

namespace Melnotro.Tests.SelsaRixUploader
{
    /// <summary>The commands of an upload session, run by CommandManager.</summary>
    [Collection("SelsaRix uploader")]
    public class SessionTests
    {
        [Fact]
        public void LinkCommandMarksEveryCatalogLeftUnlinkedAsAMappingError()
        {
            var linked = new UploadDataInfo { name = "linked.json", type = DataType.Catalog, state = DataStatus.Completed, toolTip = CommandMessages.CommandSuccess };
            var imported = new UploadDataInfo { name = "imported.json", type = DataType.Catalog, state = DataStatus.Created };
            var bom = new UploadDataInfo { name = "bom.json", type = DataType.BOM, state = DataStatus.Created };
            var status = new UploadDataStatus { data = new List<UploadDataInfo> { linked, imported, bom } };
            int saves = 0;
            // The provider is set through a static method before the command is added. Each call
            // increments the counter, which the last asserts read.
            CommandManager.SetDataStatusProvider(() => saves++);

            // No link pairs: nothing is linked, so only the final sweep of the catalogs runs.
            CommandManager.AddCommandLinks(null, null, status);
            // The command runs asynchronously, so without this wait the asserts could read the
            // states before the sweep reaches them.
            CommandManager.WaitUntilCompleted();

            Assert.Equal(DataStatus.InternalError, imported.state);
            Assert.Equal(CommandMessages.CommandCatalogError, imported.toolTip);
            Assert.Equal(DataStatus.Completed, linked.state);
            Assert.Equal(DataStatus.Created, bom.state);
            // Exactly one save happens even though three entries were looked at. The command is
            // also removed under its name "links" once it is done.
            Assert.Equal(1, saves);
            Assert.False(CommandManager.CommandExists("links"));
        }
    }
}
