/*
 * Converts a document item's fill style to the messaging FillStyle and back. Rotation and the
 * hatch numbers are copied unchanged, and the main and hatch background colours pass through
 * ColorConverter's packed ARGB form.
 */
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using FillStyle = Rt_SystemDesign.FillStyle;

namespace Melnotro.Designer.SystemDesign.UI.Messaging.InteractiveProperties.Converters;

public class FillStyleConverter
{
    public static FillStyle ConvertTo(Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.FillStyle fillStyle)
    {
        // A null document style yields the messaging type's default value rather than a filled-in
        // one.
        if (fillStyle == null)
            return default;

        return new FillStyle
        {
            Color = ColorConverter.ConvertTo(fillStyle.Color),
            Rotation = fillStyle.Rotation,
            HatchBackColor = ColorConverter.ConvertTo(fillStyle.HatchBackColor),
            HatchLineThickness = fillStyle.HatchLineThickness,
            HatchSpacingScale = fillStyle.HatchSpacingScale
        };
    }

    public static Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.FillStyle ConvertFrom(FillStyle fillStyle)
    {
        // The reverse direction unpacks both uint colours into Color values and copies the other
        // fields one to one.
        return new Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.FillStyle
        {
            Color = ColorConverter.ConvertFrom(fillStyle.Color),
            HatchLineThickness = fillStyle.HatchLineThickness,
            HatchSpacingScale = fillStyle.HatchSpacingScale,
            Rotation = fillStyle.Rotation,
            HatchBackColor = ColorConverter.ConvertFrom(fillStyle.HatchBackColor)
        };
    }
}
