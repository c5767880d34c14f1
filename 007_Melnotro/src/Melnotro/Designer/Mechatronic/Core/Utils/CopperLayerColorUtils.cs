using System;
using System.Drawing;
using Melnotro.Designer.Mechatronic.Contracts;

namespace Melnotro.Designer.Mechatronic.Core.Utils;

/// <summary>
///     The colour a copper layer's model is shown in, for the copper and decal change detection.
/// </summary>
public static class CopperLayerColorUtils
{
    /// <summary>
    ///     The model's own colour (with its opacity) where it has one; else the default of the layer
    ///     kind: solder mask, copper, or the fallback for the other layers.
    /// </summary>
    public static Color GetColorForModel(this BoardCopperLayer layer, Board3dBodyModelData model, IErrorHandlingService errorHandlingService)
    {
        if (model?.Color != null)
        {
            var opacity = (byte)Math.Round(Math.Max(0f, Math.Min(1f, model.Opacity ?? 1f)) * 255);
            return ColorUtils.GetColorFromRgb(model.Color.Value, opacity);
        }

        errorHandlingService?.Logger.Trace($"Model of layer {layer.Name} has no colour; the layer's default is used");
        if (layer.IsSolder())
        {
            return ColorUtils.DefaultSolderColor;
        }

        return BoardCopperLayer.IsTrueCopper(layer.PlatformLayerID) ? ColorUtils.DefaultCopperColor : ColorUtils.DefaultLayerFallbackColor;
    }
}
