/*
 * Presents the direct-connection defaults as a connection drawing object of type sdctDirect, for
 * the same property editor that edits placed connections. It follows the cable adapter's pattern
 * but reads and writes DocumentDefaults.DirectConnection. Getters convert the stored style and
 * preset lists, and setters build a new stored LineStyle, write it back and call SetModified. Net,
 * wire and parameter members come from the base class and do nothing.
 */
using System.Linq;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Converters;
using Melnotro.Designer.SystemDesign.UI.Messaging.InteractiveProperties.Converters;
using Melnotro.Designer.SystemDesign.Interfaces.Settings;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;
using ECO = RT_SystemDesign.ECO;
using IL = Rt_SystemDesign;
using IP = RT_ClientServerInterface;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.PrimitiveDefaults
{
    public class PrimitiveDefaultsDirectConnectionAdapter : PrimitiveDefaultsConnectionBaseAdapter
    {
        /// <summary>
        /// Created once from DocumentDefaults.DirectConnection.Designator together with the options
        /// page params.
        /// </summary>
        private IL.ILinkedPropertySource designatorSource;

        /// <summary>
        /// The base class stores sdctDirect, so GetConnectionType always returns it.
        /// </summary>
        public PrimitiveDefaultsDirectConnectionAdapter(DocumentDefault documentDefault, IP.IDefaultPrimitivesOptionsPageParams optionsPageParams) : base(documentDefault, optionsPageParams, ECO.TSdConnectionType.sdctDirect)
        {
            designatorSource = new PrimitiveDefaultsLinkedPropertySource(DocumentDefaults.DirectConnection.Designator, optionsPageParams);
        }

        protected override IL.ILinkedPropertySource DesignatorSource => designatorSource;

        public override IL.LineStyle GetLineStyle()
        {
            return LineStyleConverter.ConvertTo(DocumentDefaults.DirectConnection.LineStyle);
        }

        public override void SetLineStyle(IL.LineStyle lineStyle)
        {
            // The stored style is replaced as a whole by the converted one, unlike the color and
            // preset setters, which start from the stored style.
            DocumentDefaults.DirectConnection.LineStyle = LineStyleConverter.ConvertFrom(lineStyle);
            SetModified();
        }

        public override IL.LineThicknessPreset[] GetLineThicknessPresets()
        {
            return DocumentDefaults.DirectConnection.LineThicknesses.Select(LineThicknessPresetConverter.ConvertTo).ToArray();
        }

        public override IL.LineStyleSettings GetLineStyleSettings()
        {
            // Both preset arrays are rebuilt from DirectConnection's stored lists on each call,
            // and the setters below pass this to ConvertFrom.
            var lineStyleSettings = new IL.LineStyleSettings
            {
                DashPatternPresets = DocumentDefaults.DirectConnection.LineDashPatterns.Select(LineDashPatternPresetConveter.ConvertTo).ToArray(),
                ThicknessPresets = DocumentDefaults.DirectConnection.LineThicknesses.Select(LineThicknessPresetConverter.ConvertTo).ToArray()
            };
            return lineStyleSettings;
        }

        public override uint GetLineColor()
        {
            return ColorConverter.ConvertTo(DocumentDefaults.DirectConnection.LineStyle.Color);
        }

        public override void SetLineColor(uint value)
        {
            // Only the new color is given to ConvertFrom; the thickness and dash arguments are
            // null.
            var lineStyle = LineStyleConverter.ConvertFrom(DocumentDefaults.DirectConnection.LineStyle, GetLineStyleSettings(), value, null, null);
            DocumentDefaults.DirectConnection.LineStyle = lineStyle;
            SetModified();
        }

        public override object GetThicknessPresetId()
        {
            return DocumentDefaults.DirectConnection.LineStyle.ThicknessPresetId;
        }

        public override void SetThicknessPresetId(object value)
        {
            // value must be null or a boxed int, otherwise the cast throws InvalidCastException.
            LineStyle lineStyle = LineStyleConverter.ConvertFrom(
                DocumentDefaults.DirectConnection.LineStyle,
                GetLineStyleSettings(),
                thicknessPresetId: (int?)value);

            DocumentDefaults.DirectConnection.LineStyle = lineStyle;
            SetModified();
        }

        public override object GetDashPatternPresetId()
        {
            // A null dash pattern id comes back as boxed int 0.
            return DocumentDefaults.DirectConnection.LineStyle.DashPatternPresetId ?? 0;
        }

        public override void SetDashPatternPresetId(object value)
        {
            LineStyle lineStyle = LineStyleConverter.ConvertFrom(
                DocumentDefaults.DirectConnection.LineStyle,
                GetLineStyleSettings(),
                dashPatternPresetId: (int?)value);

            DocumentDefaults.DirectConnection.LineStyle = lineStyle;
            SetModified();
        }
    }
}
