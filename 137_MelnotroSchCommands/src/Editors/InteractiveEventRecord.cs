using SCHInterfaces;

namespace Melnotro.Sch.Commands.Editors
{
    /// <summary>
    /// A callback the object editor keeps for an interactive event: what to run when the event
    /// ends in success or in failure, as two actions or as the event's action pair.
    /// </summary>
    public class InteractiveEventRecord
    {
        public TInteractiveEvent Event { get; set; }

        public Action SuccessProc { get; set; }

        public Action FailProc { get; set; }

        public IInteractiveEventActions EventActions { get; set; }
    }
}
