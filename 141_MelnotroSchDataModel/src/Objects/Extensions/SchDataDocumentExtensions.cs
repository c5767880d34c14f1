/*
 * Works out a document's sheet size, zone counts and margin width. They come from the document's
 * custom settings when it uses a custom sheet, and from the global preferences for its sheet style
 * otherwise.
 */
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects.Extensions;

public static class SchDataDocumentExtensions
{
    public static (int boundX, int boundY, int xZones, int yZones, int marginWidth) GetBoundaries(
        this ISchDataDocument dataDocument)
    {
        int boundX, boundY, yZones, xZones, marginWidth;

        if (dataDocument.GetUseCustomSheet())
        {
            boundX = dataDocument.GetCustomX();
            boundY = dataDocument.GetCustomY();
            xZones = dataDocument.GetCustomXZones();
            yZones = dataDocument.GetCustomYZones();
            marginWidth = dataDocument.GetCustomMarginWidth();
        }
        else
        {
            TSheetStyle sheetStyle = dataDocument.GetSheetStyle();
            Preferences.Preferences docPref = Preferences.Preferences.Instance;

            boundX = docPref.Get_SheetStyle_XSize(sheetStyle);
            boundY = docPref.Get_SheetStyle_YSize(sheetStyle);
            xZones = docPref.Get_SheetStyle_XZones(sheetStyle);
            yZones = docPref.Get_SheetStyle_YZones(sheetStyle);
            marginWidth = docPref.Get_SheetStyle_MarginWidth(sheetStyle);
        }

        // Landscape swaps width with height and X zones with Y zones, while the margin stays the
        // same. Example: 1000 by 800 with 4 by 3 zones returns 800 by 1000 with 3 by 4.
        if (dataDocument.GetWorkspaceOrientation() == TSheetOrientation.eLandscape)
        {
            (boundX, boundY) = (boundY, boundX);
            (xZones, yZones) = (yZones, xZones);
        }

        return (boundX, boundY, xZones, yZones, marginWidth);
    }
}
