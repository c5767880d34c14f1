/*
 * Helpers for physical model image parameters. They rotate a bitmap to match an orientation and
 * choose an unused parameter name. They also convert an image parameter's settings to and from the
 * key-value text stored on it. Serialize writes twelve entries and stores the joined string with
 * SetText. Deserialize parses GetText and assigns each property only when its key is present and
 * its value parses, so missing or malformed entries leave the current value. A key added to one
 * direction needs the matching change in the other.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils;

public static class PhysicalModelUtils
{
    public const string ModelParameterName = "LayoutDrawingSymbolModel";
    public const int ImageScalingFactor = 4;
    public const int ModelSpacing = 1 * 1000 * 1000;

    /// <summary>
    /// Keys come from nameof, so they equal the property names; renaming a property changes the
    /// key, and older stored text would no longer match it.
    /// </summary>
    private const string ViewName = nameof(ISchDataImageParameter.ViewName);
    private const string ViewSide = nameof(ISchDataImageParameter.ViewSide);
    private const string Rotation = nameof(ISchDataImageParameter.Rotation);
    private const string Zoom = nameof(ISchDataImageParameter.Zoom);
    private const string Width = nameof(ISchDataImageParameter.Width);
    private const string Height = nameof(ISchDataImageParameter.Height);
    private const string KeepAspectRatio = nameof(ISchDataImageParameter.KeepAspectRatio);
    /// <summary>
    /// Written as a literal because the matching property is IsMainModel.
    /// </summary>
    private const string MainModel = "MainModel";
    private const string AssociatedPartUniqueId = nameof(ISchDataImageParameter.AssociatedPartUniqueId);
    private const string ViewType = nameof(ISchDataImageParameter.ViewType);
    private const string ModelFileId = nameof(ISchDataImageParameter.ModelFileId);
    /// <summary>
    /// The key text is McadModelHash, even though the constant's name ends in HashId.
    /// </summary>
    private const string McadModelHashId = nameof(ISchDataImageParameter.McadModelHash);

    public static void RotatePhysicalModel(Bitmap model, TRotationBy90 rotation)
    {
        // RotateFlip rotates clockwise, so eRotate90 is applied as a 270 degree clockwise turn and
        // eRotate270 as 90. eRotate0, or any other value, leaves the bitmap unchanged. The bitmap
        // is changed in place.
        switch (rotation)
        {
            case TRotationBy90.eRotate90:
                model.RotateFlip(RotateFlipType.Rotate270FlipNone);
                break;
            case TRotationBy90.eRotate180:
                model.RotateFlip(RotateFlipType.Rotate180FlipNone);
                break;
            case TRotationBy90.eRotate270:
                model.RotateFlip(RotateFlipType.Rotate90FlipNone);
                break;
        }
    }

    public static string GetPhysicalModelParameterName(IBasicContainer container)
    {
        // Searches only first-level image parameters, comparing names case-insensitively.
        ISchImageParameter GetImageParameterByName(string name)
        {
            foreach (var modelParameter in container.GetObjects<ISchImageParameter>(TLookupDepth.eLookupFirstLevel, TObjectId.eImageParameter))
            {
                if (modelParameter is ISchImageParameter image)
                {
                    if (string.Equals(image.GetState_Name(), name, StringComparison.OrdinalIgnoreCase))
                    {
                        return image;
                    }
                }
            }

            return null;
        }

        var counter = 0;
        var modelParameterName = string.Empty;
        // The counter starts at 1 and returns the lowest free suffix. If ...Model1 and ...Model2
        // exist, the result is ...Model3; if only ...Model2 exists, the result is ...Model1. Each
        // try rescans the container.
        do
        {
            counter++;
            modelParameterName = $"{ModelParameterName}{counter}";
        } while (GetImageParameterByName(modelParameterName) != null);

        return modelParameterName;
    }

    public static void DeserializeImageParametersAndSetDataObject(ISchDataImageParameter dataImageParameter)
    {
        var parameters = ParameterUtils.ParseParametersStateString(dataImageParameter.GetText());

        // The generic Enum.TryParse matches names case-sensitively, which fits the ToString output
        // written by Serialize; it also accepts numeric strings.
        if (parameters.TryGetValue(ViewSide, out var viewSideValue) && Enum.TryParse(viewSideValue, out TPhysicalModelViewSide viewSide))
        {
            dataImageParameter.ViewSide = viewSide;
        }
        if (parameters.TryGetValue(Rotation, out var rotationValue) && Enum.TryParse(rotationValue, out TRotationBy90 rotation))
        {
            dataImageParameter.Rotation = rotation;
        }
        // Zoom is parsed with the invariant culture to match Serialize, so "1.5" reads back the
        // same under any locale setting.
        if (parameters.TryGetValue(Zoom, out var zoomValue) && double.TryParse(zoomValue, NumberStyles.Any, CultureInfo.InvariantCulture, out var zoom))
        {
            dataImageParameter.Zoom = zoom;
        }
        if (parameters.TryGetValue(Width, out var widthValue) && int.TryParse(widthValue, out var width))
        {
            dataImageParameter.Width = width;
        }
        if (parameters.TryGetValue(Height, out var heightValue) && int.TryParse(heightValue, out var height))
        {
            dataImageParameter.Height = height;
        }
        if (parameters.TryGetValue(KeepAspectRatio, out var keepAspectRatioValue) && bool.TryParse(keepAspectRatioValue, out var keepAspectRatio))
        {
            dataImageParameter.KeepAspectRatio = keepAspectRatio;
        }
        // String values are copied without checks, including empty ones.
        if (parameters.TryGetValue(ViewName, out var viewNameValue))
        {
            dataImageParameter.ViewName = viewNameValue;
        }
        if (parameters.TryGetValue(MainModel, out var mainModelValue) && bool.TryParse(mainModelValue, out var mainModel))
        {
            dataImageParameter.IsMainModel = mainModel;
        }
        if (parameters.TryGetValue(AssociatedPartUniqueId, out var associatedPartUniqueIdValue))
        {
            dataImageParameter.AssociatedPartUniqueId = associatedPartUniqueIdValue;
        }
        if (parameters.TryGetValue(ViewType, out var viewTypeValue) && Enum.TryParse(viewTypeValue, out TPhysicalModelViewType viewType))
        {
            dataImageParameter.ViewType = viewType;
        }
        // Serialize writes the Guid with its default ToString format, which Guid.TryParse reads
        // back.
        if (parameters.TryGetValue(ModelFileId, out var modelFileIdValue) && Guid.TryParse(modelFileIdValue, out var modelFileId))
        {
            dataImageParameter.ModelFileId = modelFileId;
        }
        if (parameters.TryGetValue(McadModelHashId, out var hashValue))
        {
            dataImageParameter.McadModelHash = hashValue;
        }
    }

    public static void SerializeImageParametersAndSetDataObject(SchDataImageParameter dataImageParameter)
    {
        // The dictionary initializer throws on a duplicate key, so every key constant must stay
        // distinct.
        var parameters = new Dictionary<string, string>
        {
            { ViewName, dataImageParameter.ViewName },
            { ViewSide, dataImageParameter.ViewSide.ToString() },
            { Rotation, dataImageParameter.Rotation.ToString() },
            { Zoom, dataImageParameter.Zoom.ToString(CultureInfo.InvariantCulture) },
            { Width, dataImageParameter.Width.ToString() },
            { Height, dataImageParameter.Height.ToString() },
            { KeepAspectRatio, dataImageParameter.KeepAspectRatio.ToString() },
            { MainModel, dataImageParameter.IsMainModel.ToString() },
            { AssociatedPartUniqueId, dataImageParameter.AssociatedPartUniqueId },
            { ViewType, dataImageParameter.ViewType.ToString() },
            { ModelFileId, dataImageParameter.ModelFileId.ToString() },
            { McadModelHashId, dataImageParameter.McadModelHash }
        };

        // The text is rebuilt from these twelve entries only.
        dataImageParameter.SetText(ParameterUtils.JoinParametersIntoString(parameters));
    }
}
