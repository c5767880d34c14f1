/*
 * Checks that SchematicReaderAsync reports cancellation, rather than loading, when the project's
 * token is cancelled before LoadSchematics starts. The project info comes from Documents, which
 * lists one sheet in a folder that is never created. The id generator host object answers only the
 * project file path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.ProjectUtils;
using Melnotro.Sch.Core.ProjectUtils.DataFile;
using Melnotro.Sch.Data.Project.Project;
using Melnotro.Sch.Layer2Base.Interfaces;
using Melnotro.Tests.GalroZo;
using Xunit;

namespace Melnotro.Tests.SchCore
{
    public class SchematicReaderAsyncMendTests
    {
        /// <summary>
        /// Answers both the full and the existing document lists with the same list, so the reader
        /// takes the one sheet as existing.
        /// </summary>
        private sealed class Documents : IProjectInfoProvider
        {
            public List<DocumentInfo> List = new List<DocumentInfo>();
            public List<DocumentInfo> GetDocumentInfoList() => List;
            public List<DocumentInfo> GetExistingDocumentInfoList() => List;
        }

        [Fact]
        public void A_project_closed_before_its_load_starts_is_told_cancelled()
        {
            // The core's context, as the schematic server sets it up.
            Activator.CreateInstance(typeof(SchematicReaderAsync).Assembly.GetType("Melnotro.Sch.Core.SchDataModelFactory"));
            var folder = Path.Combine(Path.GetTempPath(), "sch139-" + Guid.NewGuid().ToString("N"));
            var projectPath = Path.Combine(folder, "Board.PrjPcb");
            var idGenerator = HostObject.Of<IIdGenerator>(new Dictionary<string, Func<object[], object>> { ["get_ProjectFilePath"] = a => projectPath });
            var documents = new Documents();
            documents.List.Add(new DocumentInfo(Path.Combine(folder, "Sheet1.SchDoc"), false, "ABCDEFGH"));
            var closed = new CancellationTokenSource();
            // The token is cancelled before the load starts, and the token function below always
            // returns this same token.
            closed.Cancel();
            var cancelled = false;

            // Wait blocks until the load's task ends. The second callback sets cancelled, the flag
            // the test checks.
            new SchematicReaderAsync().LoadSchematics(documents, new ProjectData(idGenerator, null, projectPath),
                builders => { }, () => cancelled = true, () => closed.Token).Wait();

            Assert.True(cancelled);
        }
    }
}
