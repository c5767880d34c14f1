using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>
    /// The host's notification that asks its modules to check a lifecycle state transition (its
    /// data the transition); a module hands it on and does not release it.
    /// </summary>
    public class ValidateStateTransitionNotification : BaseNotification
    {
        public ValidateStateTransitionNotification(int argCode, object argData)
            : base(Consts.cValidateStateTransitionNotification, argCode, argData)
        {
        }
    }
}
