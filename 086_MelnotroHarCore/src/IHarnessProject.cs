namespace Melnotro.Har.Core
{
    /// <summary>
    /// A harness project: the file it is read from.
    /// </summary>
    public interface IHarnessProject : Melnotro.Sch.Interfaces.Core.Harness.IHarnessObject
    {
        string ProjectFilePath { get; }
    }
}
