/*
 * Exposes and edits the line style of a parametrized host item that implements ILineStyleHolder.
 * Getters turn the item's LineStyle into editor values through LineStyleConverter and
 * ColorConverter. The colour, thickness preset and dash preset setters each rebuild a full
 * LineStyle from the current one and the document's line settings, with only their own argument
 * non-null. Each replaces the item's LineStyle through one property-change command and does
 * nothing when the value is unchanged.
 */
using System;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Collections;
using Melnotro.Designer.SystemDesign.UI.Messaging.InteractiveProperties.Converters;
using Melnotro.Infrastructure.Commands;
using Rt_SystemDesign;
using System.Linq.Expressions;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters
{
    /// <summary>
    /// Adapter for <see cref="ILineStyleHolder"/>.
    /// </summary>
    public class LineStyleHolderDrawingObjectAdapter<T> : ParametrizedObjectAdapter<T> where T : ItemsHostDrawingDocumentItem, GraphicalObjects.Implementation.ILineStyleHolder
    {
        public LineStyleHolderDrawingObjectAdapter(T host, ParametrizedObject parametrizedObject, DrawingDocumentAdapter document) : base(host, parametrizedObject, document) { }

        /// <summary>
        /// Every instance reports Arc unless a subclass overrides this.
        /// </summary>
        public override ObjectType GetPrimitiveType() => ObjectType.Arc;

        public virtual LineStyle GetLineStyle()
        {
            return LineStyleConverter.ConvertTo(Model.LineStyle);
        }

        public virtual void SetLineStyle(LineStyle lineStyle)
        {
            // Only this setter stops when the item has no line style; the other setters hand a
            // null current style to the converter.
            if (Model.LineStyle == null)
                return;

            Expression<Func<T, Graphics.LineStyles.LineStyle>> expression = documentItem => documentItem.LineStyle;
            var value = LineStyleConverter.ConvertFrom(lineStyle);
            ExecutePropertyChangeCommand(Model, expression, value);
        }

        /// <summary>
        /// Read from the document adapter on each call and passed to the converter together with
        /// the current style.
        /// </summary>
        public virtual LineStyleSettings GetLineStyleSettings() =>  DrawingDocumentAdapter.GetLineSettings();

        public virtual uint GetLineColor()
        {
            return ColorConverter.ConvertTo(Model?.LineStyle?.Color ?? System.Windows.Media.Colors.Transparent);
        }

        public virtual void SetLineColor(uint value)
        {
            if (value == GetLineColor())
                return;
            // The arguments after the settings are colour, thickness preset and dash preset; only
            // colour is set here.
            var lineStyle = LineStyleConverter.ConvertFrom(Model?.LineStyle, GetLineStyleSettings(), value, null, null);
            Expression<Func<T, Graphics.LineStyles.LineStyle>> expression = documentItem => documentItem.LineStyle;
            ExecutePropertyChangeCommand(Model, expression, lineStyle);
        }

        public virtual object GetThicknessPresetId()
        {
            // Returns a boxed 0 when there is no line style.
            return Model?.LineStyle?.ThicknessPresetId ?? 0;
        }

        public virtual void SetThicknessPresetId(object value)
        {
            // Both values must be boxed ints. For example, 3 against a current 0 issues a command,
            // while a long 3 or an equal 0 is ignored.
            if (value is int thicknessPreset && GetThicknessPresetId() is int oldThicknessPreset && thicknessPreset != oldThicknessPreset)
            {
                var lineStyle = LineStyleConverter.ConvertFrom(Model?.LineStyle, GetLineStyleSettings(), null, thicknessPreset, null);
                Expression<Func<T, Graphics.LineStyles.LineStyle>> expression = documentItem => documentItem.LineStyle;
                ExecutePropertyChangeCommand(Model, expression, lineStyle);
            }
        }

        public virtual object GetDashPatternPresetId()
        {
            return Model?.LineStyle?.DashPatternPresetId ?? 0;
        }

        public virtual void SetDashPatternPresetId(object value)
        {
            if (value is int dashPatternPreset && GetDashPatternPresetId() is int oldDashPatternPreset && dashPatternPreset != oldDashPatternPreset)
            {
                var lineStyle = LineStyleConverter.ConvertFrom(Model?.LineStyle, GetLineStyleSettings(), null, null, dashPatternPreset);
                Expression<Func<T, Graphics.LineStyles.LineStyle>> expression = documentItem => documentItem.LineStyle;
                ExecutePropertyChangeCommand(Model, expression, lineStyle);
            }
        }

        /// <summary>
        /// Returns null here; it is virtual, so a subclass can supply presets.
        /// </summary>
        public virtual LineThicknessPreset[] GetLineThicknessPresets() => null;
    }
}
