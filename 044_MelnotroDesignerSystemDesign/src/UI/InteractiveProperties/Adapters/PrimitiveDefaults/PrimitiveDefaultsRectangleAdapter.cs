/*
 * Presents the rectangle part of a DocumentDefault through IDrawingObjectRectangle. The editable
 * defaults are the line style, with its colour, thickness preset and dash preset, and the fill
 * colour. Geometry getters return 0 and geometry setters ignore their argument. The line-style
 * setters rebuild the whole stored LineStyle through LineStyleConverter. They pass the current
 * stored style and the preset lists from GetLineStyleSettings, so each change starts from the
 * stored style and then replaces it. Each setter ends with SetModified.
 */
using System.Linq;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Converters;
using Melnotro.Designer.SystemDesign.UI.Messaging.InteractiveProperties.Converters;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;
using RT_ClientServerInterface;
using Rt_Schematic;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.PrimitiveDefaults
{
    public class PrimitiveDefaultsRectangleAdapter
            : PrimitiveDefaultsAdapter<DocumentDefault>, IDrawingObjectRectangle
    {
        public PrimitiveDefaultsRectangleAdapter(DocumentDefault documentDefaults, IDefaultPrimitivesOptionsPageParams optionPageParams)
            : base(documentDefaults, optionPageParams)
        {
        }

        public int GetIdentity()
        {
            return 0;
        }

        public ObjectType GetPrimitiveType()
        {
            return ObjectType.Rectangle;
        }

        public IDrawingDocument GetGraphicalDocument()
        {
            return null;
        }

        public bool GetSelectedState()
        {
            return true;
        }

        public double GetStartPointX()
        {
            return 0;
        }

        public void SetStartPointX(double value)
        {
        }

        public double GetStartPointY()
        {
            return 0;
        }

        public void SetStartPointY(double value)
        {
        }

        /// <summary>
        /// The width and height getters return 0 and their setters do nothing, like the start point
        /// members above.
        /// </summary>
        public double GetWidth()
        {
            return 0;
        }

        public void SetWidth(double value)
        {
        }

        public double GetHeight()
        {
            return 0;
        }

        public void SetHeight(double value)
        {
        }

        /// <summary>
        /// Converts each stored thickness in order and returns a new array on each call.
        /// </summary>
        public LineThicknessPreset[] GetLineThicknessPresets()
        {
            return DocumentDefaults
                .Rectangle.LineThicknesses
                .Select(c => LineThicknessPresetConverter.ConvertTo(c))
                .ToArray();
        }

        /// <summary>
        /// Rebuilds both preset lists from the rectangle defaults on every call. The colour and
        /// preset-id setters below pass this object to the line-style conversion.
        /// </summary>
        public LineStyleSettings GetLineStyleSettings()
        {
            LineStyleSettings styleSettings = new LineStyleSettings()
            {
                DashPatternPresets = DocumentDefaults.Rectangle.LineDashPatterns.Select(c => LineDashPatternPresetConveter.ConvertTo(c)).ToArray(),
                ThicknessPresets = DocumentDefaults.Rectangle.LineThicknesses.Select(c => LineThicknessPresetConverter.ConvertTo(c)).ToArray()
            };
            return styleSettings;
        }

        public LineStyle GetLineStyle()
        {
            return LineStyleConverter.ConvertTo(DocumentDefaults.Rectangle.LineStyle);
        }

        public void SetLineStyle(LineStyle lineStyle)
        {
            DocumentDefaults.Rectangle.LineStyle = LineStyleConverter.ConvertFrom(lineStyle);
            SetModified();
        }

        /// <summary>
        /// The fill default is stored as a bare colour, so it is wrapped in a drawing-layer
        /// FillStyle that has only Color set before being converted to the interface type.
        /// </summary>
        public FillStyle GetFillStyle()
        {
            return FillStyleConverter.ConvertTo(new Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.FillStyle
            {
                Color = DocumentDefaults.Rectangle.FillStyle
            });
        }

        /// <summary>
        /// Only the Color of the converted fill is stored, so any other fill setting passed in is
        /// not kept.
        /// </summary>
        public void SetFillStyle(FillStyle fillStyle)
        {
            Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.FillStyle
                adaptee = FillStyleConverter.ConvertFrom(fillStyle);
            DocumentDefaults.Rectangle.FillStyle = adaptee.Color;
            SetModified();
        }

        public uint GetLineColor()
        {
            return ColorConverter.ConvertTo(DocumentDefaults.Rectangle.LineStyle.Color);
        }

        /// <summary>
        /// Passes the stored style, the preset lists and only the colour argument. The returned
        /// style then replaces the stored LineStyle as a whole.
        /// </summary>
        public void SetLineColor(uint value)
        {
            var lineStyle = LineStyleConverter.ConvertFrom(
                DocumentDefaults.Rectangle.LineStyle, GetLineStyleSettings(), color: value);
            DocumentDefaults.Rectangle.LineStyle = lineStyle;
            SetModified();
        }

        public object GetThicknessPresetId()
        {
            return DocumentDefaults.Rectangle.LineStyle.ThicknessPresetId;
        }

        /// <summary>
        /// The (int?) cast accepts a boxed int or null. Any other boxed type throws
        /// InvalidCastException before anything is stored.
        /// </summary>
        public void SetThicknessPresetId(object value)
        {
            var lineStyle = LineStyleConverter.ConvertFrom(
                DocumentDefaults.Rectangle.LineStyle, GetLineStyleSettings(), thicknessPresetId: (int?)value);
            DocumentDefaults.Rectangle.LineStyle = lineStyle;
            SetModified();
        }

        public object GetDashPatternPresetId()
        {
            return DocumentDefaults.Rectangle.LineStyle.DashPatternPresetId;
        }

        /// <summary>
        /// Same pattern as SetThicknessPresetId, but the dash pattern preset id is passed through
        /// the named dashPatternPresetId argument.
        /// </summary>
        public void SetDashPatternPresetId(object value)
        {
            var lineStyle = LineStyleConverter.ConvertFrom(
                DocumentDefaults.Rectangle.LineStyle, GetLineStyleSettings(), dashPatternPresetId: (int?)value);
            DocumentDefaults.Rectangle.LineStyle = lineStyle;
            SetModified();
        }
    }
}
