namespace Melnotro.Har.Core
{
    /// <summary>
    /// The container of a harness project as its owner documents' users see it: the project and its
    /// options.
    /// </summary>
    public interface IHarnessProjectContainer
    {
        IHarnessProject Project { get; }

        IHarnessProjectOptions ProjectOptions { get; }
    }
}
