/*
 * Declares one contract for length and angle units. Every conversion runs between points and one
 * other unit (millimetres, mils, PDF points or coordinates), so a value in one of those units
 * reaches another only by passing through points. The parse and format members turn lengths and
 * angles to and from text, and the length formatters can also take a document and a precision
 * type.
 */
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;

namespace Melnotro.Designer.SystemDesign.Interfaces.Units
{
    // The measurement units of the document, which no file of the tree held: written from its callers.
    public interface IMeasurementUnitsService
    {
        double PointsToMms(double points);

        double PointsToMils(double points);

        double PointsToCoords(double points);

        double MmsToPoints(double mms);

        double MilsToPoints(double mils);

        double PdfToPoints(double pdfPts);

        double PointsToPdf(double points);

        Point PointsToPdf(Point points);

        double CoordsToPoints(double coords);

        Point CoordsToPoints(Point coords);

        /// <summary>
        /// Two coordinate types, a point and a rectangle, convert straight to a Point or a Rect in
        /// points.
        /// </summary>
        Point CoordsToPoints(RT_PCB.TCoordPoint coords);

        Rect CoordsRectToPoints(Basic.TCoordRect coordRect);

        double ParseLength(string str, MeasurementSystem defaultSystem, out MeasurementSystem system);

        bool TryParseLength(string str, MeasurementSystem defaultSystem, out double value, out MeasurementSystem system);

        string ToLengthString(double points, MeasurementSystem system, string decimalSeparator = null, int precision = 4, bool showUnits = true);

        /// <summary>
        /// This overload adds a document and a precision type to the other's arguments. Precision
        /// defaults to 4, and units are shown unless turned off.
        /// </summary>
        string ToLengthString(double points, MeasurementSystem system, DrawingDocument document, DocumentPrecisionType documentPrecisionType,
            string decimalSeparator = null, int precision = 4, bool showUnits = true);

        string ToAngleString(double degrees, int precision, bool showUnits, string decimalSeparator = null, DrawingDocument document = null,
            DocumentPrecisionType documentPrecisionType = DocumentPrecisionType.PrimaryNominal);

        bool TryParseAngle(string str, out double value);

        double ParseAngle(string str);
    }
}
