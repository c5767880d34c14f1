/*
 * Exposes unit conversion, parsing and formatting through the IMeasurementUnitsService MEF export
 * by forwarding every call to extension methods or to MeasurementUnitsHelper. It keeps no state of
 * its own, so results depend only on the arguments and those helpers. Overloads accept plain
 * doubles, Points, and the coordinate point and rectangle types.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Extensions;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.Interfaces.Units;
using System.ComponentModel.Composition;
using System.Windows;

namespace Melnotro.Designer.SdDrawing.Implementation.Math;


[Export(typeof(IMeasurementUnitsService))]
public class MeasurementUnitsService : IMeasurementUnitsService
{

    /// <summary>
    /// Each one-line member passes its argument to the same-named extension method, so the
    /// conversion factors live with those extensions rather than here.
    /// </summary>
    public double PointsToMms(double points) => points.PointsToMms();


    public double PointsToMils(double points) => points.PointsToMils();


    public double PointsToCoords(double points) => points.PointsToCoords();
    

    public double MmsToPoints(double mms) => mms.MmsToPoints();


    public double MilsToPoints(double mils) => mils.MilsToPoints();


    public double PdfToPoints(double pdfPts) => pdfPts.PdfToPoints();


    public double PointsToPdf(double points) => points.PointsToPdf();


    public Point PointsToPdf(Point points) => points.PointsToPdf();


    public double CoordsToPoints(double coords) => coords.CoordsToPoints();


    public Point CoordsToPoints(Point coords) => coords.CoordsToPoints();

    public Point CoordsToPoints(RT_PCB.TCoordPoint coords) => coords.CoordsToPoints();

    public Rect CoordsRectToPoints(Basic.TCoordRect coordRect) => coordRect.CoordsRectToPoints();



    /// <summary>
    /// Forwarded unchanged; how defaultSystem is applied and what ends up in system are decided by
    /// MeasurementUnitsHelper.
    /// </summary>
    public double ParseLength(string str, MeasurementSystem defaultSystem, out MeasurementSystem system)
    {
        return MeasurementUnitsHelper.ParseLength(str, defaultSystem, out system);
    }

    /// <summary>
    /// Try variant that forwards value and system as out parameters and returns the helper's
    /// success flag.
    /// </summary>
    public bool TryParseLength(string str, MeasurementSystem defaultSystem, out double value, out MeasurementSystem system)
    {
        return MeasurementUnitsHelper.TryParseLength(str, defaultSystem, out value, out system);
    }

    public string ToLengthString(double points, MeasurementSystem system,
        string decimalSeparator = null, int precision = 4, bool showUnits = true)
    {
        return MeasurementUnitsHelper.ToLengthString(points, system, decimalSeparator, precision, showUnits);
    }

    /// <summary>
    /// Also passes a document and a precision type; the decimalSeparator, precision and showUnits
    /// defaults match the shorter overload.
    /// </summary>
    public string ToLengthString(double points, MeasurementSystem system,
        SystemDesign.GraphicalObjects.Implementation.Document.DrawingDocument document,
        SdDrawing.Interfaces.Data.Document.Page.Items.DocumentPrecisionType documentPrecisionType,
        string decimalSeparator = null, int precision = 4, bool showUnits = true)
    {
        return MeasurementUnitsHelper.ToLengthString(points, system, document, documentPrecisionType, decimalSeparator, precision, showUnits);
    }


    /// <summary>
    /// document defaults to null and documentPrecisionType to PrimaryNominal; both are forwarded as
    /// given.
    /// </summary>
    public string ToAngleString(double degrees, int precision, bool showUnits, string decimalSeparator = null,
        SystemDesign.GraphicalObjects.Implementation.Document.DrawingDocument document = null,
        SdDrawing.Interfaces.Data.Document.Page.Items.DocumentPrecisionType documentPrecisionType = SdDrawing.Interfaces.Data.Document.Page.Items.DocumentPrecisionType.PrimaryNominal)
    {
        return MeasurementUnitsHelper.ToAngleString(degrees, precision, showUnits, decimalSeparator, document, documentPrecisionType);
    }

    public bool TryParseAngle(string str, out double value)
    {
        return MeasurementUnitsHelper.TryParseAngle(str, out value);
    }

    public double ParseAngle(string str)
    {
        return MeasurementUnitsHelper.ParseAngle(str);
    }
}
