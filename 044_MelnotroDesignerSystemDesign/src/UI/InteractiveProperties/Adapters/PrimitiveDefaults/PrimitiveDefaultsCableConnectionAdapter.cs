/*
 * Presents the cable-connection defaults as a connection drawing object, so the shared property
 * editor can show and change them like a placed cable. Reads convert the stored LineStyle and
 * preset lists to the interface types. Each setter builds a new stored LineStyle through
 * LineStyleConverter, writes it back to DocumentDefaults.CableConnection and calls SetModified.
 * Color, thickness and dash edits start from the current style plus the preset settings and change
 * one value at a time. The net, wire and parameter members come from the base class and do
 * nothing.
 */
using System.Linq;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.Interfaces.Settings;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Converters;
using Melnotro.Designer.SystemDesign.UI.Messaging.InteractiveProperties.Converters;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;
using ECO = RT_SystemDesign.ECO;
using IL = Rt_SystemDesign;
using IP = RT_ClientServerInterface;


namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.PrimitiveDefaults
{
    public class PrimitiveDefaultsCableConnectionAdapter : PrimitiveDefaultsConnectionBaseAdapter
    {
        /// <summary>
        /// Built once in the constructor over DocumentDefaults.CableConnection.Designator and the
        /// options page params, and returned by GetDesignator through the base class.
        /// </summary>
        private IL.ILinkedPropertySource designatorSource;

        public PrimitiveDefaultsCableConnectionAdapter(DocumentDefault documentDefault, IP.IDefaultPrimitivesOptionsPageParams optionsPageParams) : base(documentDefault, optionsPageParams, ECO.TSdConnectionType.sdctCable)
        {
            designatorSource = new PrimitiveDefaultsLinkedPropertySource(DocumentDefaults.CableConnection.Designator, optionsPageParams);
        }

        protected override IL.ILinkedPropertySource DesignatorSource => designatorSource;

        public override IL.LineStyle GetLineStyle()
        {
            return LineStyleConverter.ConvertTo(DocumentDefaults.CableConnection.LineStyle);
        }

        public override void SetLineStyle(IL.LineStyle lineStyle)
        {
            DocumentDefaults.CableConnection.LineStyle = LineStyleConverter.ConvertFrom(lineStyle);
            SetModified();
        }

        public override IL.LineThicknessPreset[] GetLineThicknessPresets()
        {
            return DocumentDefaults.CableConnection.LineThicknesses.Select(LineThicknessPresetConverter.ConvertTo).ToArray();
        }

        public override IL.LineStyleSettings GetLineStyleSettings()
        {
            // Both arrays are rebuilt from the stored preset lists on each call, and the setters
            // below call this method to pass the presets to ConvertFrom.
            var lineStyleSettings = new IL.LineStyleSettings
            {
                DashPatternPresets = DocumentDefaults.CableConnection.LineDashPatterns.Select(LineDashPatternPresetConveter.ConvertTo).ToArray(),
                ThicknessPresets = DocumentDefaults.CableConnection.LineThicknesses.Select(LineThicknessPresetConverter.ConvertTo).ToArray()
            };
            return lineStyleSettings;
        }

        public override uint GetLineColor()
        {
            return ColorConverter.ConvertTo(DocumentDefaults.CableConnection.LineStyle.Color);
        }

        public override void SetLineColor(uint value)
        {
            // Only the color argument is given; the thickness and dash arguments are passed as
            // null.
            var lineStyle = LineStyleConverter.ConvertFrom(DocumentDefaults.CableConnection.LineStyle, GetLineStyleSettings(), value, null, null);
            DocumentDefaults.CableConnection.LineStyle = lineStyle;
            SetModified();
        }

        public override object GetThicknessPresetId()
        {
            return DocumentDefaults.CableConnection.LineStyle.ThicknessPresetId;
        }

        public override void SetThicknessPresetId(object value)
        {
            // value must be null or a boxed int; unboxing a boxed uint or any other type throws
            // InvalidCastException.
            LineStyle lineStyle = LineStyleConverter.ConvertFrom(
                DocumentDefaults.CableConnection.LineStyle,
                GetLineStyleSettings(),
                thicknessPresetId: (int?)value);

            DocumentDefaults.CableConnection.LineStyle = lineStyle;
            SetModified();
        }

        public override object GetDashPatternPresetId()
        {
            // A missing dash pattern id is reported as boxed int 0 rather than null.
            return DocumentDefaults.CableConnection.LineStyle.DashPatternPresetId ?? 0;
        }

        public override void SetDashPatternPresetId(object value)
        {
            LineStyle lineStyle = LineStyleConverter.ConvertFrom(
                DocumentDefaults.CableConnection.LineStyle,
                GetLineStyleSettings(),
                dashPatternPresetId: (int?)value);

            DocumentDefaults.CableConnection.LineStyle = lineStyle;
            SetModified();
        }
    }
}
