/*
 * Result of validating a new project: a pass flag plus suggested name, folder and repository path.
 */
namespace Melnotro.ProjectDialogs.Interfaces;
public class ValidationResultAddProject
{
    public bool ValidationResult { get; set; }
    public string SuggestionProjectName { get; set; }
    public string SuggestionFolderPath { get; set; }
    public string SuggestionRepositoryPath { get; set; }
}
