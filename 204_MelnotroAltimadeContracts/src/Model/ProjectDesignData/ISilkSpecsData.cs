/*
 * Smallest silkscreen character width and height, and the silkscreen color as a string.
 */
namespace Melnotro.Altimade.Contracts.Model.ProjectDesignData
{
    public interface ISilkSpecsData
    {
        int MinSilkCharWidth { get; }
        int MinSilkCharHeight { get; }
        string SilkScreenColor { get; }
    }
}
