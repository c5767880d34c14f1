/*
 * Presents the circle defaults as a circle drawing object, so the property editor used for placed
 * circles can edit the defaults too. The identity, document and geometry members are fixed: they
 * return 0, null or true, and their setters discard the value. Line and fill setters convert the
 * interface value into the stored form, write it to DocumentDefaults.Circle and call SetModified.
 * Color, thickness and dash edits rebuild the line style from the current one plus the preset
 * settings.
 */
using System.Linq;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Converters;
using Melnotro.Designer.SystemDesign.UI.Messaging.InteractiveProperties.Converters;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;
using ECO = RT_SystemDesign.ECO;
using IL = Rt_SystemDesign;
using IP = RT_ClientServerInterface;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.PrimitiveDefaults
{
    public class PrimitiveDefaultsCircleAdapter :
        PrimitiveDefaultsAdapter<DocumentDefault>,
        IL.IDrawingObjectCircle
    {
        public PrimitiveDefaultsCircleAdapter(DocumentDefault documentDefaults, IP.IDefaultPrimitivesOptionsPageParams optionPageParams) : base(documentDefaults, optionPageParams)
        {
        }

        //
        // IL.IDrawingPrimitive Members
        //

        public int GetIdentity()
        {
            // Every instance reports identity 0, and GetGraphicalDocument returns no document.
            return 0;
        }

        public IL.ObjectType GetPrimitiveType()
        {
            return IL.ObjectType.Circle;
        }

        public IL.IDrawingDocument GetGraphicalDocument()
        {
            return null;
        }

        public bool GetSelectedState()
        {
            // Reports itself as selected, unlike the connection adapters, which return false.
            return true;
        }

        //
        // IL.IDrawingObjectCircle Members
        //

        public double GetCenterPointX()
        {
            // Center and radius read as 0.0 and the setters below discard the value, so position
            // and size edits are not stored.
            return 0.0;
        }

        public void SetCenterPointX(double value)
        {
        }

        public double GetCenterPointY()
        {
            return 0.0;
        }

        public void SetCenterPointY(double value)
        {
        }

        public double GetRadius()
        {
            return 0.0;
        }

        public void SetRadius(double value)
        {
        }

        //
        // IL.ILineStyleHolder Members
        //

        public IL.LineThicknessPreset[] GetLineThicknessPresets()
        {
            // A new array is built from the stored thickness list on each call.
            return DocumentDefaults.Circle.LineThicknesses.Select(LineThicknessPresetConverter.ConvertTo).ToArray();
        }

        public IL.LineStyleSettings GetLineStyleSettings()
        {
            return new IL.LineStyleSettings
            {
                DashPatternPresets = DocumentDefaults.Circle.LineDashPatterns.Select(LineDashPatternPresetConveter.ConvertTo).ToArray(),
                ThicknessPresets = DocumentDefaults.Circle.LineThicknesses.Select(LineThicknessPresetConverter.ConvertTo).ToArray()
            };
        }

        public IL.LineStyle GetLineStyle()
        {
            return LineStyleConverter.ConvertTo(DocumentDefaults.Circle.LineStyle);
        }

        public void SetLineStyle(IL.LineStyle lineStyle)
        {
            DocumentDefaults.Circle.LineStyle = LineStyleConverter.ConvertFrom(lineStyle);
            SetModified();
        }

        public IL.FillStyle GetFillStyle()
        {
            // The stored fill is just a color, so it is wrapped in a FillStyle with only Color set
            // before conversion.
            return FillStyleConverter.ConvertTo(new FillStyle { Color = DocumentDefaults.Circle.FillStyle });
        }

        public void SetFillStyle(IL.FillStyle fillStyle)
        {
            FillStyle style = FillStyleConverter.ConvertFrom(fillStyle);
            // Only the color of the converted style is kept; any other FillStyle values from the
            // editor are dropped.
            DocumentDefaults.Circle.FillStyle = style.Color;
            SetModified();
        }

        public uint GetLineColor()
        {
            return ColorConverter.ConvertTo(DocumentDefaults.Circle.LineStyle.Color);
        }

        public void SetLineColor(uint value)
        {
            // Fetches the preset settings and passes only the new color, with null for the
            // thickness and dash arguments.
            var lineStyle = LineStyleConverter.ConvertFrom(DocumentDefaults.Circle.LineStyle, GetLineStyleSettings(), value, null, null);
            DocumentDefaults.Circle.LineStyle = lineStyle;
            SetModified();
        }

        public object GetThicknessPresetId()
        {
            return DocumentDefaults.Circle.LineStyle.ThicknessPresetId;
        }

        public void SetThicknessPresetId(object value)
        {
            // value must be null or a boxed int; any other boxed type makes the cast throw
            // InvalidCastException.
            LineStyle lineStyle = LineStyleConverter.ConvertFrom(
                DocumentDefaults.Circle.LineStyle,
                GetLineStyleSettings(),
                thicknessPresetId: (int?)value);

            DocumentDefaults.Circle.LineStyle = lineStyle;
            SetModified();
        }

        public object GetDashPatternPresetId()
        {
            // Returned as stored, with no fallback to 0 as the connection adapters apply.
            return DocumentDefaults.Circle.LineStyle.DashPatternPresetId;
        }

        public void SetDashPatternPresetId(object value)
        {
            LineStyle lineStyle = LineStyleConverter.ConvertFrom(
                DocumentDefaults.Circle.LineStyle,
                GetLineStyleSettings(),
                dashPatternPresetId: (int?)value);

            DocumentDefaults.Circle.LineStyle = lineStyle;
            SetModified();
        }
    }
}
