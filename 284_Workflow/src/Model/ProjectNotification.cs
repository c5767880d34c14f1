/*
 * Carries a project GUID, a user GUID and a document string together; nothing here validates or
 * parses them.
 */
namespace Workflow.Model
{
    public class ProjectNotification
    {
        public string ProjectGuid { get; set; }

        public string UserGuid { get; set; }

        public string Document { get; set; }
    }
}
