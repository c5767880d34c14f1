using System.Collections.Generic;

namespace Melnotro.Har.Core
{
    /// <summary>
    /// The options of a harness project that its objects' parameters are evaluated with: the project's
    /// own parameters and its managed parameters.
    /// </summary>
    public interface IHarnessProjectOptions
    {
        IReadOnlyDictionary<string, string> Parameters { get; }

        IReadOnlyDictionary<string, string> ManagedParameters { get; }
    }
}
