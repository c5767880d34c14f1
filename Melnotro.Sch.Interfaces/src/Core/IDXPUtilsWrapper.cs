namespace Melnotro.Sch.Interfaces.Core
{
    /// <summary>
    /// What the schematic data model asks of the host's product: whether it runs as the viewer.
    /// </summary>
    public interface IDXPUtilsWrapper
    {
        bool IsMelnotroViewer { get; }
    }
}
