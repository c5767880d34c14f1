/*
 * Validates a new project's settings: ValidateOnServer takes a map from property name to value and
 * returns per-property results, while the three local checks each return a bool and give a message
 * through the out error.
 */
using System.Collections.Generic;
using Melnotro.ProjectDialogs.Interfaces.Enums;

namespace Melnotro.ProjectDialogs.Interfaces;

public interface INewProjectValidator
{
    IList<ProjectPropertyResultValidation> ValidateOnServer(IDictionary<ProjectPropertyName, string> inParams);
    bool ValidateProjectName(string projectName, out string error);
    bool ValidateRepositoryFolder(string folderName, out string error);
    bool ValidateServerFolder(string folderName, out string error);
}
