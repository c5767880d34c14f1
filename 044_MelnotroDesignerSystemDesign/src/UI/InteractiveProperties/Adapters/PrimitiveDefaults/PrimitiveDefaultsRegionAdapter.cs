/*
 * Presents the region part of a DocumentDefault through IDrawingObjectRegion. The stored defaults
 * are the line style and the fill colour. Identity, document and selection return fixed values.
 * Region segments are always empty: adding or removing a segment has no effect. The colour and
 * preset-id setters rebuild the whole stored LineStyle from the current one and the region's
 * preset lists, and every setter calls SetModified.
 */
using System.Linq;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Converters;
using Melnotro.Designer.SystemDesign.UI.Messaging.InteractiveProperties.Converters;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;
using RT_ClientServerInterface;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.PrimitiveDefaults
{
    public class PrimitiveDefaultsRegionAdapter : PrimitiveDefaultsAdapter<DocumentDefault>, IDrawingObjectRegion
    {
        public PrimitiveDefaultsRegionAdapter(DocumentDefault documentDefaults, IDefaultPrimitivesOptionsPageParams optionPageParams)
            : base(documentDefaults, optionPageParams)
        {
        }

        public int GetIdentity()
        {
            return 0;
        }

        public ObjectType GetPrimitiveType()
        {
            return ObjectType.Region;
        }

        public IDrawingDocument GetGraphicalDocument()
        {
            return null;
        }

        public bool GetSelectedState()
        {
            return true;
        }

        /// <summary>
        /// Converts the stored region line style to the interface type; SetLineStyle converts the
        /// other way and replaces the stored style.
        /// </summary>
        public LineStyle GetLineStyle()
        {
            return LineStyleConverter.ConvertTo(DocumentDefaults.Region.LineStyle);
        }

        public void SetLineStyle(LineStyle lineStyle)
        {
            DocumentDefaults.Region.LineStyle = LineStyleConverter.ConvertFrom(lineStyle);
            SetModified();
        }

        /// <summary>
        /// The fill default is a bare colour, so it is wrapped in a drawing-layer FillStyle with
        /// only Color set before conversion.
        /// </summary>
        public FillStyle GetFillStyle()
        {
            return FillStyleConverter.ConvertTo(new Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.FillStyle
            {
                Color = DocumentDefaults.Region.FillStyle
            });
        }

        /// <summary>
        /// Keeps only the Color of the converted fill and drops any other fill setting.
        /// </summary>
        public void SetFillStyle(FillStyle fillStyle)
        {
            var adaptee = FillStyleConverter.ConvertFrom(fillStyle);
            DocumentDefaults.Region.FillStyle = adaptee.Color;
            SetModified();
        }

        public LineThicknessPreset[] GetLineThicknessPresets()
        {
            return DocumentDefaults
                .Region.LineThicknesses
                .Select(c => LineThicknessPresetConverter.ConvertTo(c))
                .ToArray();
        }

        /// <summary>
        /// Builds the preset lists from the region defaults, and the region setters below pass
        /// these lists to the line-style conversion.
        /// </summary>
        public LineStyleSettings GetLineStyleSettings()
        {
            return new LineStyleSettings()
            {
                DashPatternPresets = DocumentDefaults.Region.LineDashPatterns.Select(c => LineDashPatternPresetConveter.ConvertTo(c)).ToArray(),
                ThicknessPresets = DocumentDefaults.Region.LineThicknesses.Select(c => LineThicknessPresetConverter.ConvertTo(c)).ToArray()
            };
        }

        /// <summary>
        /// Returns a new empty array on each call; AddRegionSegment and RemoveRegionSegment below
        /// do nothing.
        /// </summary>
        public IDrawingObjectRegionSegment[] GetRegionSegments()
        {
            return new IDrawingObjectRegionSegment[0];
        }

        public void AddRegionSegment(IDrawingObjectRegionSegment segment)
        {
        }

        public void RemoveRegionSegment(IDrawingObjectRegionSegment segment)
        {
        }

        public uint GetLineColor()
        {
            return ColorConverter.ConvertTo(DocumentDefaults.Region.LineStyle.Color);
        }

        /// <summary>
        /// Passes the stored style, the preset lists and only the colour argument, and the result
        /// replaces the whole stored LineStyle.
        /// </summary>
        public void SetLineColor(uint value)
        {
            var lineStyle = LineStyleConverter.ConvertFrom(
                DocumentDefaults.Region.LineStyle, GetLineStyleSettings(), color: value);
            DocumentDefaults.Region.LineStyle = lineStyle;
            SetModified();
        }

        public object GetThicknessPresetId()
        {
            return DocumentDefaults.Region.LineStyle.ThicknessPresetId;
        }

        /// <summary>
        /// A boxed int or null passes the (int?) cast. Any other type throws InvalidCastException,
        /// and the stored style is left unchanged.
        /// </summary>
        public void SetThicknessPresetId(object value)
        {
            var lineStyle = LineStyleConverter.ConvertFrom(
                DocumentDefaults.Region.LineStyle, GetLineStyleSettings(), thicknessPresetId: (int?)value);
            DocumentDefaults.Region.LineStyle = lineStyle;
            SetModified();
        }

        public object GetDashPatternPresetId()
        {
            return DocumentDefaults.Region.LineStyle.DashPatternPresetId;
        }

        /// <summary>
        /// Works like SetThicknessPresetId, but changes the dash pattern preset id.
        /// </summary>
        public void SetDashPatternPresetId(object value)
        {
            var lineStyle = LineStyleConverter.ConvertFrom(
                DocumentDefaults.Region.LineStyle, GetLineStyleSettings(), dashPatternPresetId: (int?)value);
            DocumentDefaults.Region.LineStyle = lineStyle;
            SetModified();
        }
    }
}
