using CollaborativeEditing.Models.Processes;

namespace CollaborativeEditing.Models.Parameters
{
    /// <summary>
    /// The work the process state shows while it runs (title, description, size, cancel).
    /// </summary>
    public class ProcessStateParameters : BaseStateParameters
    {
        public ProcessStateParameters(ProcessModel processModel)
        {
            ProcessModel = processModel;
        }

        public ProcessModel ProcessModel { get; }
    }
}
