using System.Runtime.InteropServices;
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Editors
{
    /// <summary>
    /// An interactive event's callback whose success step is an asynchronous editing step (the
    /// next placement or edit of the object): it is started on success, a failure of it is logged
    /// and the view redrawn; on failure the other action, if any, runs (started the same way when
    /// it is asynchronous too).
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class InteractiveEventAsyncActions : IInteractiveEventActions
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        private readonly Func<Task> successAction;
        private readonly Action failAction;
        private readonly Func<Task> failStep;
        private readonly ISCH_GraphicalViewInterface view;

        public InteractiveEventAsyncActions(Func<Task> successAction, Action failAction, ISCH_GraphicalViewInterface view)
        {
            this.successAction = successAction;
            this.failAction = failAction;
            this.view = view;
        }

        public InteractiveEventAsyncActions(Func<Task> successAction, ISCH_GraphicalViewInterface view)
            : this(successAction, (Action)null, view)
        {
        }

        public InteractiveEventAsyncActions(Func<Task> successAction, Func<Task> failStep, ISCH_GraphicalViewInterface view)
            : this(successAction, (Action)null, view)
        {
            this.failStep = failStep;
        }

        public void ExecuteIfSuccess()
        {
            _ = RunAsync(successAction);
        }

        public void ExecuteIfFail()
        {
            failAction?.Invoke();
            if (failStep != null)
            {
                _ = RunAsync(failStep);
            }
        }

        private async Task RunAsync(Func<Task> step)
        {
            try
            {
                await step();
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Interactive editing step failed");
                view?.Redraw();
            }
        }
    }
}
