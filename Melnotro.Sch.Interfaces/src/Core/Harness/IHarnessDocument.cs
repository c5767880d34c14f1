namespace Melnotro.Sch.Interfaces.Core.Harness
{
    /// <summary>
    /// A harness document of a harness design (a wiring diagram or a layout drawing).
    /// </summary>
    public interface IHarnessDocument : IHarnessObject
    {
    }
}
