/*
 * Presents the arc defaults through IDrawingObjectArc so the arc property interface can edit
 * DocumentDefaults.Arc. The identity is 0, the document is null and the selected state is true.
 * Geometry getters return 0 and their setters do nothing. Only the line style members read or
 * change DocumentDefaults.Arc, and each of their setters stores a whole new LineStyle and then
 * calls SetModified.
 */
using System.Linq;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Converters;
using Melnotro.Designer.SystemDesign.UI.Messaging.InteractiveProperties.Converters;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;
using Rt_SystemDesign;
using RT_ClientServerInterface;
using ObjectType = Rt_SystemDesign.ObjectType;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.PrimitiveDefaults
{
    public class PrimitiveDefaultsArcAdapter : PrimitiveDefaultsAdapter<DocumentDefault>, IDrawingObjectArc
    {
        public PrimitiveDefaultsArcAdapter(DocumentDefault documentDefaults, IDefaultPrimitivesOptionsPageParams optionPageParams) : base(documentDefaults, optionPageParams)
        {
        }

        public int GetIdentity() => 0;

        public ObjectType GetPrimitiveType() => ObjectType.Arc;

        public IDrawingDocument GetGraphicalDocument() => null;

        /// <summary>
        /// Always reports the object as selected.
        /// </summary>
        public bool GetSelectedState() => true;

        public double GetCenterPointX() => 0.0;

        public void SetCenterPointX(double value)
        {
        }

        public double GetCenterPointY() => 0.0;

        public void SetCenterPointY(double value)
        {
        }

        public double GetRadius() => 0.0;

        public void SetRadius(double value)
        {
        }

        public double GetStartAngle() => 0.0;

        public void SetStartAngle(double value)
        {
        }

        public double GetEndAngle() => 0.0;

        public void SetEndAngle(double value)
        {
        }

        public LineThicknessPreset[] GetLineThicknessPresets() => DocumentDefaults.Arc.LineThicknesses.Select(LineThicknessPresetConverter.ConvertTo).ToArray();

        /// <summary>
        /// A fresh settings object is built on every call from the arc defaults' dash pattern and
        /// thickness lists. The thickness conversion is the same one GetLineThicknessPresets uses.
        /// </summary>
        public LineStyleSettings GetLineStyleSettings() => new LineStyleSettings
        {
            DashPatternPresets = DocumentDefaults.Arc.LineDashPatterns.Select(LineDashPatternPresetConveter.ConvertTo).ToArray(),
            ThicknessPresets = DocumentDefaults.Arc.LineThicknesses.Select(LineThicknessPresetConverter.ConvertTo).ToArray()
        };

        public LineStyle GetLineStyle() => LineStyleConverter.ConvertTo(DocumentDefaults.Arc.LineStyle);

        /// <summary>
        /// The incoming style is converted and replaces the stored one outright.
        /// </summary>
        public void SetLineStyle(LineStyle lineStyle)
        {
            DocumentDefaults.Arc.LineStyle = LineStyleConverter.ConvertFrom(lineStyle);
            SetModified();
        }

        public uint GetLineColor() => ColorConverter.ConvertTo(DocumentDefaults.Arc.LineStyle.Color);
        public void SetLineColor(uint value)
        {
            // The current style, the preset settings and the new colour are combined into a
            // replacement style, which is stored whole.
            var style = LineStyleConverter.ConvertFrom(DocumentDefaults.Arc.LineStyle, GetLineStyleSettings(), value);
            DocumentDefaults.Arc.LineStyle = style;
            SetModified();
        }

        /// <summary>
        /// The preset id is returned boxed as object, to match the setter's parameter type.
        /// </summary>
        public object GetThicknessPresetId() => DocumentDefaults.Arc.LineStyle.ThicknessPresetId;
        public void SetThicknessPresetId(object value)
        {
            // The cast to int? turns a null object into a null id. Any boxed value that is not an
            // int throws InvalidCastException.
            var style = LineStyleConverter.ConvertFrom(DocumentDefaults.Arc.LineStyle, GetLineStyleSettings(), thicknessPresetId: (int?)value);
            DocumentDefaults.Arc.LineStyle = style;
            SetModified();
        }

        public object GetDashPatternPresetId() => DocumentDefaults.Arc.LineStyle.DashPatternPresetId;
        public void SetDashPatternPresetId(object value)
        {
            // This works the same way as SetThicknessPresetId, but for the dash pattern preset.
            var style = LineStyleConverter.ConvertFrom(DocumentDefaults.Arc.LineStyle, GetLineStyleSettings(), dashPatternPresetId: (int?)value);
            DocumentDefaults.Arc.LineStyle = style;
            SetModified();
        }
    }
}
