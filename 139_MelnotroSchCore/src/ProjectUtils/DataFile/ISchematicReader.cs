/*
 * Declares an asynchronous schematic loader taking project info and data; the completion and
 * cancel callbacks and the token factory default to null.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.DesignUtils;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.Sch.Core.ProjectUtils.DataFile;
public interface ISchematicReader
{
    Task LoadSchematics(
        IProjectInfoProvider projectInfoProvider,
        ProjectData projectData,
        Action<IEnumerable<SchematicBuilder>> actionOnComplete = null,
        Action actionOnCancel = null,
        Func<CancellationToken> cancellationToken = null);
}
