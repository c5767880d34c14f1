namespace Melnotro.Requirements.Contracts.Logging
{
    /// <summary>
    /// Marks the namespace that the requirements panel's view models import (an empty namespace
    /// does not reach another assembly); no type of it is called.
    /// </summary>
    internal static class LoggingNamespace
    {
    }
}
