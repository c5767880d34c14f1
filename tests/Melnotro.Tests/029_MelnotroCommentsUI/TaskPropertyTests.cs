/*
 * Exercises the task dialog's field view models built from PropertyDefinitionModel inputs. It
 * covers how a number field and a checkbox field judge validity and raise ValueChanged. It also
 * covers how the provider view model rebuilds its field list when the issue type changes. The
 * Tracker stub answers the issue-type list at once but holds each issue type's fields in a
 * TaskCompletionSource. That lets a test choose the order in which those loads finish and see that
 * a late answer for an earlier choice is not shown.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.UI.ViewModels.AnnotationProviders;
using Melnotro.Comments.UI.ViewModels.TaskProperties;
using Xunit;

namespace Melnotro.Tests.CommentsUI
{
    /// <summary>
    /// The fields of a tracker task as the task dialog edits them: what makes a field valid and
    /// what it reports when its value changes.
    /// </summary>
    public class TaskPropertyTests
    {
        /// <summary>
        /// Every field built here has Id "F-1". Each option becomes an allowed value whose Id and
        /// Name are the option text, and passing no options leaves Options null rather than an
        /// empty list.
        /// </summary>
        private static PropertyDefinitionModel Field(PropertyModel value, bool required = false, params string[] options) => new PropertyDefinitionModel
        {
            Id = "F-1",
            Name = "Field",
            Required = required,
            Value = value,
            Options = options.Length == 0 ? null : new List<string>(options).ConvertAll(o => new AllowedValueModel { Id = o, Name = o }),
        };

        [Fact]
        public void A_number_field_takes_whole_numbers_and_a_required_one_a_value()
        {
            // A required field with no value is invalid, and its label ends with " *".
            var number = new TaskNumberPropertyViewModel(Field(new NumberPropertyModel(), required: true));
            Assert.False(number.IsValid);
            Assert.EndsWith(" *", number.Label);

            // "1.5" is not a whole number, so the field records an error and stays invalid until
            // "12" replaces it.
            number.NumberValue = "1.5";
            Assert.True(number.HasErrors);
            Assert.False(number.IsValid);

            number.NumberValue = "12";
            Assert.True(number.IsValid);
        }

        [Fact]
        public void Ticking_a_checkbox_option_gives_the_field_its_value_and_reports_the_option()
        {
            // A required field with options A and B, at indexes 0 and 1.
            var field = new TaskMultiselectCheckboxPropertyViewModel(Field(new MultiselectCheckboxPropertyModel(), true, "A", "B"));
            var changed = new List<string>();
            field.ValueChanged += (sender, e) => changed.Add(e.PropertyId + "=" + e.ValueId);
            Assert.False(field.HasValue);

            // Ticking B alone gives the field a value and raises one ValueChanged carrying the
            // field Id and the option Id, traced as "F-1=B".
            field.Options[1].IsSelected = true;

            Assert.True(field.HasValue);
            Assert.Equal(new[] { "F-1=B" }, changed);
        }

        [Fact]
        public void A_second_issue_type_choice_shows_only_its_own_fields_when_the_first_answers_last()
        {
            var tracker = new Tracker();
            // In Create mode the provider loads definitions without an issue type, and the tracker
            // answers that with the single IssueType select field.
            var provider = new TaskProviderViewModel(tracker, TaskProvider.Jira) { Mode = TaskCreateMode.Create };
            var issueType = Assert.IsType<TaskSelectPropertyViewModel>(provider.PropertyDefinitions.Single());
            // Each CanPostChanged releases the semaphore, so a wait of 5000 ms ends when the
            // provider has handled a finished load.
            var loaded = new SemaphoreSlim(0);
            provider.CanPostChanged += (sender, e) => loaded.Release();

            // Choosing A and then B starts two loads whose tasks stay pending.
            issueType.SelectedOption = issueType.Options[0];
            issueType.SelectedOption = issueType.Options[1];
            // Takes away any releases raised so far, so each wait below is ended only by a
            // finished load.
            while (loaded.Wait(0)) { }
            // B's fields arrive first.
            tracker.Fields["B"].SetResult(new List<PropertyDefinitionModel> { new PropertyDefinitionModel { Id = "F-B", Value = new NumberPropertyModel() } });
            Assert.True(loaded.Wait(5000));
            // A's fields arrive last, after B was already chosen. The provider still raises
            // CanPostChanged, but the final assertion shows F-A is not shown.
            tracker.Fields["A"].SetResult(new List<PropertyDefinitionModel> { new PropertyDefinitionModel { Id = "F-A", Value = new NumberPropertyModel() } });
            Assert.True(loaded.Wait(5000));

            // Only the IssueType field and the field of the current choice B remain.
            Assert.Equal(new[] { "IssueType", "F-B" }, provider.PropertyDefinitions.Select(field => field.Id));
        }

        /// <summary>A tracker whose fields for an issue type come when the test gives them.</summary>
        private class Tracker : IProjectTasksProvider
        {
            /// <summary>
            /// One pending source per issue type. The test completes each with SetResult when it
            /// wants that load to finish.
            /// </summary>
            public readonly Dictionary<string, TaskCompletionSource<List<PropertyDefinitionModel>>> Fields = new()
            {
                ["A"] = new TaskCompletionSource<List<PropertyDefinitionModel>>(),
                ["B"] = new TaskCompletionSource<List<PropertyDefinitionModel>>(),
            };

            /// <summary>
            /// With an issue type, this returns that type's pending task; any name other than A or
            /// B throws KeyNotFoundException from the dictionary. Without one, it returns at once
            /// an IssueType select with options A and B.
            /// </summary>
            public ValueTask<List<PropertyDefinitionModel>> GetTaskPropertyDefinitions(AnnotationID annotationId, string issueType = null)
            {
                if (issueType != null)
                    return new ValueTask<List<PropertyDefinitionModel>>(Fields[issueType].Task);
                var issueTypes = Field(new SelectPropertyModel(), false, "A", "B");
                issueTypes.Id = "IssueType";
                return new ValueTask<List<PropertyDefinitionModel>>(new List<PropertyDefinitionModel> { issueTypes });
            }

            /// <summary>
            /// The remaining members return fixed values, empty lists, default, or completed tasks.
            /// </summary>
            public string DisplayName => "Tracker";
            public string ProviderIcon => null;
            public int MaxCommentLength => 100;
            public bool Subscribe() => true;
            public bool Unsubscribe() => true;
            public ValueTask<ProjectTasksStatus> GetProjectStatus(bool allowCached) => default;
            public Task AuthorizeUser() => Task.CompletedTask;
            public Task<List<UserProfileInfo>> SearchUsers(string query) => Task.FromResult(new List<UserProfileInfo>());
            public Task<List<SearchItemModel>> SearchTasks(string query) => Task.FromResult(new List<SearchItemModel>());
            public void OpenTaskPage(TaskBindingModel taskBinding) { }
            public Task UpdateTaskField(TaskID taskId, string fieldName, PropertyModel fieldValue) => Task.CompletedTask;
            public Task<CommentThread> CreateTaskThread(CommentThread commentThread) => Task.FromResult(commentThread);
            public Task<AnnotationModel[]> GetGeneralTasks() => Task.FromResult(new AnnotationModel[0]);
            public Task DeleteGeneralTask(TaskID taskId) => Task.CompletedTask;
            public Task AddTaskComment(TaskID taskId, AnnotationItemsList<ContentBlockModel> commentContent) => Task.CompletedTask;
            public Task UpdateTaskComment(TaskID taskId, CommentID commentId, AnnotationItemsList<ContentBlockModel> commentContent) => Task.CompletedTask;
            public Task DeleteTaskComment(TaskID taskId, CommentID commentId) => Task.CompletedTask;
        }
    }
}
