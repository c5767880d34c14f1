/*
 * Declares two ways to fetch lists of document info for a project.
 */
using Melnotro.Sch.Data.Project.Project;
using System.Collections.Generic;

namespace Melnotro.Sch.Core.ProjectUtils;
public interface IProjectInfoProvider
{
    List<DocumentInfo> GetDocumentInfoList();
    List<DocumentInfo> GetExistingDocumentInfoList();
}
