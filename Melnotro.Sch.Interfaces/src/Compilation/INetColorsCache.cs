namespace Melnotro.Sch.Interfaces.Compilation
{
    /// <summary>
    /// The net colors of a compiled project, looked up by an object's unique id.
    /// </summary>
    public interface INetColorsCache
    {
        bool TryGetNetColor(string uniqueId, out uint netColor);
    }
}
