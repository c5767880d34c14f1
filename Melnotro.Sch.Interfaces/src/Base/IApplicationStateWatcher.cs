namespace Melnotro.Sch.Interfaces.Base
{
    /// <summary>
    /// Tells whether the application has finished starting (the schematic compilator and the harness
    /// core watch the host's notifications for it).
    /// </summary>
    public interface IApplicationStateWatcher
    {
        bool IsApplicationStarted { get; }
    }
}
