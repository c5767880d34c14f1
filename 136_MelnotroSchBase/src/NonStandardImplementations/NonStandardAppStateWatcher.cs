using Melnotro.Sch.Interfaces.Base;

namespace Melnotro.Sch.Base.NonStandardImplementations
{
    /// <summary>
    /// The application state in processes that run the schematic model outside the host's start-up
    /// (the Ark and standalone schematic processes): there the application counts as started.
    /// </summary>
    public class NonStandardAppStateWatcher : IApplicationStateWatcher
    {
        public bool IsApplicationStarted => true;
    }
}
