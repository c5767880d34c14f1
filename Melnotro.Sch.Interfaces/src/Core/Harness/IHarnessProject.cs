namespace Melnotro.Sch.Interfaces.Core.Harness
{
    /// <summary>
    /// A harness project: the file it is read from.
    /// </summary>
    public interface IHarnessProject : IHarnessObject
    {
        string ProjectFilePath { get; }
    }
}
