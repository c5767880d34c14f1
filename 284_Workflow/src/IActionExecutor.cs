/*
 * Declares two actions: creating a project and showing a task by id.
 */
namespace Workflow
{
    public interface IActionExecutor
    {
        void CreateProject();

        void ShowTask(string id);
    }
}
