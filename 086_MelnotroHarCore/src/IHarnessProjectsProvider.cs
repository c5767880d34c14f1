namespace Melnotro.Har.Core
{
    /// <summary>
    /// Finds the harness project container that owns a document (the harness changes watcher).
    /// </summary>
    public interface IHarnessProjectsProvider
    {
        IHarnessProjectContainer GetOwnerProjectContainer(string documentFilePath);
    }
}
