namespace Melnotro.Sch.Interfaces.Core.Harness
{
    /// <summary>
    /// An object of a harness design: a project, a document, or one of a document's objects.
    /// </summary>
    public interface IHarnessObject
    {
    }
}
