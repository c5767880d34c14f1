using System.Runtime.InteropServices;
using SCHInterfaces;

namespace Melnotro.Sch
{
    /// <summary>
    /// What an interactive process's callback runs when its event ends: one action on success,
    /// another (if any) on failure. The schematic commands (137) and the external data access
    /// (143) register them with the object editor.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class InteractiveEventActions : IInteractiveEventActions
    {
        private readonly Action successAction;
        private readonly Action failAction;

        public InteractiveEventActions(Action successAction, Action failAction = null)
        {
            this.successAction = successAction;
            this.failAction = failAction;
        }

        public void ExecuteIfSuccess()
        {
            successAction?.Invoke();
        }

        public void ExecuteIfFail()
        {
            failAction?.Invoke();
        }
    }
}
