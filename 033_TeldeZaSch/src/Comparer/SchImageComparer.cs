/*
 * Compares images as rectangles, adding whether the image is embedded and whether its aspect is
 * kept.
 */
using TeldeZa.Sch.FontManagement;

namespace TeldeZa.Sch.Comparer;

internal class SchImageComparer : SchRectangleComparer<Rt_Schematic.ISch_Image>
{
    /// <inheritdoc />
    public SchImageComparer(SchComparer schComparer, Contracts.IComparisonContext context) : base(schComparer, context)
    {
    }

    /// <inheritdoc />
    public override void RegisterProperties()
    {
        base.RegisterProperties();

        // Both flags are registered after the base call, so they follow the rectangle properties.
        RegisterProperty("EmbedImage", obj => obj.GetState_EmbedImage());
        RegisterProperty("KeepAspect", obj => obj.GetState_KeepAspect());
    }
}
