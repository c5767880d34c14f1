using System;

namespace SDKImporter
{
    /// <summary>
    /// What the wizard's step-changed event hands its handlers (no part of this importer reads more).
    /// </summary>
    public class StepChangedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// What the wizard's step-changing event hands its handlers.
    /// </summary>
    public class StepChangingEventArgs : EventArgs
    {
    }
}
