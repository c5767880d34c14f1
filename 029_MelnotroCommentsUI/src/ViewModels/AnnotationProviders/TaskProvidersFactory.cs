/*
 * Builds the task provider view models for the current project and maps each property definition
 * to a field view model matching its type. GetAnnotationProviders returns an empty list when the
 * comment service has no current provider. Otherwise it returns one view model per available task
 * provider type, each wrapping that type's provider. TaskProviderViewModel calls CreateProperty
 * while loading fields and passes its own search methods to the user and issue link fields.
 */
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.UI.Models;
using Melnotro.Comments.UI.ViewModels.TaskProperties;

namespace Melnotro.Comments.UI.ViewModels.AnnotationProviders;

internal static class TaskProvidersFactory
{
    public static List<TaskProviderViewModel> GetAnnotationProviders(ICommentServiceInternal commentServiceInternal)
    {
        var taskProviders = new List<TaskProviderViewModel>();

        IProjectCommentServiceInternal currentProvider = commentServiceInternal.CurrentProvider;
        if (currentProvider == null)
        {
            return taskProviders;
        }

        foreach (var providerType in currentProvider.GetAvailableTaskProviders())
        {
            taskProviders.Add(Create(currentProvider, providerType));
        }

        return taskProviders;
    }

    public static TaskProviderViewModel Create(IProjectCommentServiceInternal commentsProvider, TaskProvider providerType)
    {
        return new TaskProviderViewModel(commentsProvider.GetTaskProvider(providerType), providerType);
    }

    /// <summary>
    /// Returns null for any PropertyType not listed, and the caller filters these out. Select,
    /// Radio and Multiselect all map to TaskSelectPropertyViewModel, so
    /// TaskMultiselectPropertyViewModel is not produced here. Text fields get
    /// LineLimit.DefaultDisabled, and Document fields get LineLimit.DefaultEnabled.
    /// </summary>
    public static TaskPropertyBaseViewModel CreateProperty(PropertyDefinitionModel propertyDefinition, TaskProviderViewModel taskProvider)
    {
        TaskPropertyBaseViewModel taskPropertyViewModel = null;

        switch (propertyDefinition.Type)
        {
        // Custom Property Types
        case PropertyType.Text:
            taskPropertyViewModel = new TaskTextPropertyViewModel(propertyDefinition, LineLimit.DefaultDisabled);
            break;
        case PropertyType.Number:
            taskPropertyViewModel = new TaskNumberPropertyViewModel(propertyDefinition);
            break;
        case PropertyType.Document:
            taskPropertyViewModel = new TaskDocumentPropertyViewModel(propertyDefinition, LineLimit.DefaultEnabled);
            break;
        case PropertyType.Select:
        case PropertyType.Radio:
        case PropertyType.Multiselect:
            taskPropertyViewModel = new TaskSelectPropertyViewModel(propertyDefinition);
            break;
        case PropertyType.User:
            taskPropertyViewModel = new TaskUserSearchPropertyViewModel(propertyDefinition, taskProvider.SearchUsers);
            break;
        case PropertyType.IssueLink:
            taskPropertyViewModel = new TaskIssueSearchPropertyViewModel(propertyDefinition, taskProvider.SearchTasks);
            break;
        case PropertyType.MultiselectCheckbox:
            taskPropertyViewModel = new TaskMultiselectCheckboxPropertyViewModel(propertyDefinition);
            break;
        }

        return taskPropertyViewModel;
    }
}
