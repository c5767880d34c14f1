/*
 * Exposes the document-wide line defaults in DocumentDefault.Line as a line object, so the
 * property UI can edit default line styling the way it edits a real line. Identity, selection and
 * geometry are placeholders: coordinates read as 0 and their setters ignore input, because a
 * default has no position. Style values cross between the stored form and the UI LineStyle through
 * LineStyleConverter. The color, thickness and dash setters rebuild the whole stored style from
 * the current one plus the preset lists from GetLineStyleSettings, store it, and then call the
 * base SetModified.
 */
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Converters;
using Melnotro.Designer.SystemDesign.UI.Messaging.InteractiveProperties.Converters;
using Melnotro.Designer.SystemDesign.UI.Messaging.InteractiveProperties.Models;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;
using Melnotro.Designer.SystemDesign.UI.WPFAdapters;
using RT_ClientServerInterface;
using Rt_SystemDesign;
using System.ComponentModel;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.PrimitiveDefaults
{
    /// <summary>
    /// DocumentDefaults and SetModified come from the generic base, which is constructed with the
    /// shared defaults and the options page params.
    /// </summary>
    public class PrimitiveDefaultsLineAdapter : PrimitiveDefaultsAdapter<DocumentDefault>,
        IDrawingObjectLine
     {
        public PrimitiveDefaultsLineAdapter(DocumentDefault documentDefaults, IDefaultPrimitivesOptionsPageParams optionPageParams)
            : base(documentDefaults, optionPageParams)
        {
        }

        /// <summary>
        /// A default belongs to no drawing object, so the identity is the fixed 0.
        /// </summary>
        public int GetIdentity()
        {
            return 0;
        }

        public ObjectType GetPrimitiveType()
        {
            return ObjectType.Line;
        }

        public IDrawingDocument? GetGraphicalDocument()
        {
            return null;
        }

        public bool GetSelectedState()
        {
            return false;
        }

        /// <summary>
        /// The start and end point members exist only to satisfy the line interface; they read 0
        /// and their setters discard the value.
        /// </summary>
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

        public double GetEndPointX()
        {
            return 0;
        }

        public void SetEndPointX(double value)
        {

        }

        public double GetEndPointY()
        {
            return 0;
        }

        public void SetEndPointY(double value)
        {

        }

        public LineThicknessPreset[] GetLineThicknessPresets()
        {
            // Builds a new array on each call by converting every stored thickness preset in
            // order; an empty stored list gives an empty array.
            return DocumentDefaults.Line.LineThicknesses.Select(LineThicknessPresetConverter.ConvertTo).ToArray();
        }

        /// <summary>
        /// Pairs the dash pattern presets and the thickness presets from the line defaults, so the
        /// setters below can pass both lists to the converter.
        /// </summary>
        public LineStyleSettings GetLineStyleSettings()
        {
            return new LineStyleSettings
            {
                DashPatternPresets = DocumentDefaults.Line.LineDashPatterns.Select(LineDashPatternPresetConveter.ConvertTo).ToArray(),
                ThicknessPresets = DocumentDefaults.Line.LineThicknesses.Select(LineThicknessPresetConverter.ConvertTo).ToArray(),
            };
        }

        public LineStyle GetLineStyle()
        {
            return LineStyleConverter.ConvertTo(DocumentDefaults.Line.LineStyle);
        }

        public void SetLineStyle(LineStyle lineStyle)
        {
            // Replaces the whole stored style with the converted one, then flags the defaults as
            // changed.
            DocumentDefaults.Line.LineStyle = LineStyleConverter.ConvertFrom(lineStyle);
            SetModified();
        }

        public uint GetLineColor()
        { 
            return ColorConverter.ConvertTo(DocumentDefaults.Line.LineStyle.Color);
        }

        public void SetLineColor(uint value)
        {
            // Hands the converter the current stored style, both preset lists and the new color,
            // and stores the returned style in place of the old one.
            var lineStyle = LineStyleConverter.ConvertFrom(DocumentDefaults.Line.LineStyle, GetLineStyleSettings(), value);
            DocumentDefaults.Line.LineStyle = lineStyle;
            SetModified();
        }

        public object GetThicknessPresetId()
        {
            // Returns the stored preset id boxed as object, matching the interface's untyped
            // signature.
            return DocumentDefaults.Line.LineStyle.ThicknessPresetId;
        }

        public void SetThicknessPresetId(object value)
        {
            // Unboxing to int? accepts null or a boxed int; a boxed value of any other type throws
            // InvalidCastException before anything is stored.
            var lineStyle = LineStyleConverter.ConvertFrom(DocumentDefaults.Line.LineStyle, GetLineStyleSettings(), thicknessPresetId: (int?)value);
            DocumentDefaults.Line.LineStyle = lineStyle;
            SetModified();
        }

        public object GetDashPatternPresetId()
        {
            return DocumentDefaults.Line.LineStyle.DashPatternPresetId;
        }

        public void SetDashPatternPresetId(object value)
        {
            // Follows the same rebuild pattern as the thickness setter, but passes the dash
            // pattern id as the named argument instead.
            var lineStyle = LineStyleConverter.ConvertFrom(DocumentDefaults.Line.LineStyle, GetLineStyleSettings(), dashPatternPresetId: (int?)value);
            DocumentDefaults.Line.LineStyle = lineStyle;
            SetModified();
        }
    }
}
