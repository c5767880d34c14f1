/*
 * Moves gloss retrace routing options between the PCB server's system options and an
 * IPcbGlossPanelViewModel, and formats board coordinates as mm or mil text. The options page is
 * looked up once in the constructor; when it is null, Initialize, InitializeProperties and
 * ApplyGlossSettings return at once and each single-setting method does nothing. Initialize loads
 * the view model from the page and seeds the width and gap choice lists with four sentinel length
 * codes. ApplyGlossSettings writes every view model setting back, while the single-setting methods
 * push one change at a time. Display units are read from and toggled on the board given to the
 * constructor.
 */
using System.Globalization;
using Melnotro.PCB.Common.DocumentViews;
using Melnotro.PCB.DocumentViews.GlossPanel.ViewModels;
using Melnotro.PCB.DocumentViews.GlossPanel.Models;
using System;
using Melnotro.PCB.DocumentViews.Properties;
using Melnotro.PCB.DocumentViews.GlossPanel.Helpers;

namespace Melnotro.PCB.DocumentViews.GlossPanel.Repositories
{

    /// <summary>
    /// Репозиторий для <see cref="IPcbGlossPanelViewModel"/>
    /// </summary>
    public class PcbGlossRepository : IValueConverter
    {
        #region Fields
        /// <summary>
        /// May be null; GetUnits then reports imperial and ChangeUnits does nothing.
        /// </summary>
        private readonly RT_PCB.IPCB_Board board;

        /// <summary>
        /// Options page behind every read and write here; null when the PCB server module or its
        /// system options cannot be obtained.
        /// </summary>
        private readonly RT_PCB.IPCB_RoutingOptionsPage glossRetraceOptions;

        private readonly RT_ClientServerInterface.IInternalOptions internalOptions;
        #endregion Fields

        #region Constructors

        /// <summary>Инициализирует новый экземпляр класса.</summary>
        /// <param name="board">Доска.</param>
        public PcbGlossRepository(RT_PCB.IPCB_Board board)
        {
            this.board = board;
            // Both lookups go through DXP.GlobalVars.Client at construction, and later calls reuse
            // the stored results.
            this.glossRetraceOptions = GetOptionForGlossRetrace();
            this.internalOptions = DXP.GlobalVars.Client.GetInternalOptions();
        }
        #endregion Constructors

        #region Methods

        private RT_PCB.IPCB_RoutingOptionsPage GetOptionForGlossRetrace()
        {
            // The as-cast gives null when the PCB module is missing or is not an
            // IPCB_ServerInterface, so null is returned instead of an exception.
            RT_PCB.IPCB_SystemOptions systemOptions = (DXP.GlobalVars.Client.GetServerModuleByName("PCB") as RT_PCB.IPCB_ServerInterface)?.GetState_SystemOptions();

            if (systemOptions is null) { return null; }

            return systemOptions.GetOptionsForGlossRetrace();
        }

        /// <summary>Применить gloss параметры.</summary>
        /// <param name="viewModel">Вью-модель.</param>
        public void ApplyGlossSettings(IPcbGlossPanelViewModel viewModel)
        {
            if (this.glossRetraceOptions == null)
            {
                return;
            }

            this.glossRetraceOptions.SetState_AvoidPolygons(viewModel.AvoidPolygons);
            this.glossRetraceOptions.SetState_AvoidRooms(viewModel.AvoidRooms);
            this.glossRetraceOptions.SetState_DiffPairGapToUse(viewModel.DiffPairGap);
            this.glossRetraceOptions.SetState_WidthToUse(viewModel.Width);

            // Effort and hugging style pass through the enum mappings below; the other settings
            // are written as the view model holds them.
            this.glossRetraceOptions.SetState_GlossEffort(GetGlossEffortInternal(viewModel.Effort));
            this.glossRetraceOptions.SetState_HuggingStyle(GetHuggingStyleInternal(viewModel.HuggingStyle));

            this.glossRetraceOptions.SetState_MinimumArcSize(viewModel.MinArcRatio);
            this.glossRetraceOptions.SetState_PadEntryStability(viewModel.PadEntryStability);
            this.glossRetraceOptions.SetState_MiterSize(viewModel.MiterRatio);

            this.glossRetraceOptions.SetState_PreservePath(viewModel.PreservePathForRetrace);
        }

        /// <summary>Острый угол изменен.</summary>
        /// <param name="value">Значение.</param>
        public void PreferredMiterSize(double value)
        {
            // The null-conditional call drops the setting when no options page was found.
            this.glossRetraceOptions?.SetState_MiterSize(value);
        }

        /// <summary>Стабильность входа в Pad изменилась.</summary>
        /// <param name="value">Значение.</param>
        public void ApplyPadEntryStability(int value)
        {
            this.glossRetraceOptions?.SetState_PadEntryStability(value);

        }

        /// <summary>Минимальный размер дуги изменилась.</summary>
        /// <param name="value">Значение.</param>
        public void ApplyMinimumArcSize(double value)
        {
            this.glossRetraceOptions?.SetState_MinimumArcSize(value);

        }

        /// <summary>Прилегание к на изменилась.</summary>
        /// <param name="value">Значение.</param>
        public void ApplyHuggingStyle(HuggingStyle value)
        {
            this.glossRetraceOptions?.SetState_HuggingStyle(GetHuggingStyleInternal(value));
        }

        /// <summary>Усилие в изменилась.</summary>
        /// <param name="value">Значение.</param>
        public void ApplyGlossEffort(GlossEffortType value)
        {
            this.glossRetraceOptions?.SetState_GlossEffort(GetGlossEffortInternal(value));
        }

        /// <summary>Ширина изменилась.</summary>
        /// <param name="value">Значение.</param>
        public void ApplyWidthToUse(int value)
        {
            this.glossRetraceOptions?.SetState_WidthToUse(value);
        }

        /// <summary>Расстояние между Dif-парой изменилась.</summary>
        /// <param name="value">Значение.</param>
        public void ApplyDiffPairGapToUse(int value)
        {
            this.glossRetraceOptions?.SetState_DiffPairGapToUse(value);
        }

        /// <summary>The apply avoid rooms change.</summary>
        /// <param name="value">Значение.</param>
        public void ApplyAvoidRooms(bool value)
        {
            this.glossRetraceOptions?.SetState_AvoidRooms(value);

        }

        /// <summary>The apply avoid polygons change.</summary>
        /// <param name="value">Значение.</param>
        public void ApplyAvoidPolygons(bool value)
        {
            this.glossRetraceOptions?.SetState_AvoidPolygons(value);

        }

        /// <summary>Изменения при сохранения пути Retrace.</summary>
        /// <param name="value">Значение.</param>
        public void PreservePathForRetrace(bool value)
        {
            this.glossRetraceOptions?.SetState_PreservePath(value);
        }

        /// <summary>Инициализировать модель представления Gloss Panel.</summary>
        /// <param name="viewModel">Вью-модель.</param>
        public void Initialize(IPcbGlossPanelViewModel viewModel)
        {
            if (this.glossRetraceOptions == null)
            {
                return;
            }

            // Loads the settings before the choice lists are seeded.
            InitializeProperties(viewModel);

            // These keys and labels match the tables in GlossLengthValueConverter, which turns a
            // chosen label back into its negative code; each Initialize call adds the four entries
            // again.
            viewModel.AvailableWidthValues.Add(-4, Resources.PCBGlossPanel_LengthCurrent);
            viewModel.AvailableWidthValues.Add(-1, Resources.PCBGlossPanel_LengthMin);
            viewModel.AvailableWidthValues.Add(-3, Resources.PCBGlossPanel_LengthMax);
            viewModel.AvailableWidthValues.Add(-2, Resources.PCBGlossPanel_LengthPreferred);

            viewModel.AvailableDiffPairGapValues.Add(-4, Resources.PCBGlossPanel_LengthCurrent);
            viewModel.AvailableDiffPairGapValues.Add(-1, Resources.PCBGlossPanel_LengthMin);
            viewModel.AvailableDiffPairGapValues.Add(-3, Resources.PCBGlossPanel_LengthMax);
            viewModel.AvailableDiffPairGapValues.Add(-2, Resources.PCBGlossPanel_LengthPreferred);
        }

        /// <summary>Инициализировать свойства моделей представления Gloss Panel.</summary>
        /// <param name="viewModel">Вью-модель.</param>
        public void InitializeProperties(IPcbGlossPanelViewModel viewModel)
        {
            if (this.glossRetraceOptions == null)
            {
                return;
            }

            viewModel.AvoidPolygons = this.glossRetraceOptions.GetState_AvoidPolygons();
            viewModel.AvoidRooms = this.glossRetraceOptions.GetState_AvoidRooms();
            viewModel.DiffPairGap = this.glossRetraceOptions.GetState_DiffPairGapToUse();
            viewModel.Width = this.glossRetraceOptions.GetState_WidthToUse();

            // Options values outside the mapped cases read back as GlossEffortType.None and
            // HuggingStyle.Degrees.
            viewModel.Effort = this.GetGlossEffort(this.glossRetraceOptions.GetState_GlossEffort());
            viewModel.HuggingStyle = this.GetHuggingStyle(this.glossRetraceOptions.GetState_HuggingStyle());

            viewModel.MinArcRatio = this.glossRetraceOptions.GetState_MinimumArcSize();
            viewModel.PadEntryStability = this.glossRetraceOptions.GetState_PadEntryStability();
            viewModel.MiterRatio = this.glossRetraceOptions.GetState_MiterSize();

            viewModel.PreservePathForRetrace = this.glossRetraceOptions.GetState_PreservePath();
        }

        /// <summary>
        /// Any HuggingStyle other than Mixed or Rounded, Degrees included, is written as
        /// eStyleDegrees.
        /// </summary>
        private RT_PCB.THuggingStyle GetHuggingStyleInternal(Melnotro.PCB.DocumentViews.GlossPanel.Models.HuggingStyle huggingStyle)
        {
            switch (huggingStyle)
            {
                case HuggingStyle.Mixed: return RT_PCB.THuggingStyle.eStyleMixed;
                case HuggingStyle.Rounded: return RT_PCB.THuggingStyle.eStyleRounded;
                default: return RT_PCB.THuggingStyle.eStyleDegrees;
            }
        }

        /// <summary>
        /// Any effort other than Weak or Strong is written as eGlossEffort_None.
        /// </summary>
        private RT_PCB.TGlossEffort GetGlossEffortInternal(Melnotro.PCB.DocumentViews.GlossPanel.Models.GlossEffortType effort)
        {
            switch (effort)
            {
                case GlossEffortType.Weak: return RT_PCB.TGlossEffort.eGlossEffort_Weak;
                case GlossEffortType.Strong: return RT_PCB.TGlossEffort.eGlossEffort_Strong;
                default: return RT_PCB.TGlossEffort.eGlossEffort_None;
            }
        }

        private GlossEffortType GetGlossEffort(RT_PCB.TGlossEffort internalEffort)
        {
            switch (internalEffort)
            {
                case RT_PCB.TGlossEffort.eGlossEffort_Weak: return GlossEffortType.Weak;
                case RT_PCB.TGlossEffort.eGlossEffort_Strong: return GlossEffortType.Strong;
                default: return GlossEffortType.None;
            }
        }

        private HuggingStyle GetHuggingStyle(RT_PCB.THuggingStyle internalStyle)
        {
            switch (internalStyle)
            {
                case RT_PCB.THuggingStyle.eStyleMixed: return HuggingStyle.Mixed;
                case RT_PCB.THuggingStyle.eStyleRounded: return HuggingStyle.Rounded;
                default: return HuggingStyle.Degrees;
            }
        }

        #region Unit Convertation

        /// <inheritdoc/>
        public string Convert(int value, RT_PCB.TUnit units)
        {
            // Example: 100000 in imperial gives 10, formatted "0.###" as "10mil"; in metric it
            // gives 0.254 and "0.254mm".
            var nullable = System.Convert.ToInt64(value);
            var digits = (units == RT_PCB.TUnit.eImperial)
                ? Helpers.Precision.MilDigits
                : Helpers.Precision.MMDigits;

            // Math.Round on a decimal rounds halves to even, so 0.0025 at three digits becomes
            // 0.002.
            decimal converted = Math.Round(this.InternalToMeasurementSystem(nullable, units) ?? 0, digits);

            // The unit suffix follows the number with no space, and the invariant culture keeps a
            // dot as the decimal separator.
            return converted.ToString(
                (units == RT_PCB.TUnit.eImperial) ? Helpers.Precision.MilDecimalFormat : Helpers.Precision.MMDecimalFormat, 
                CultureInfo.InvariantCulture) + this.GetMeasurementUnitName(units);
        }

        private decimal? InternalToMeasurementSystem(long? value, RT_PCB.TUnit units)
        {
            if (value == null)
            {
                return null;
            }

            if (units == RT_PCB.TUnit.eMetric)
            {
                // new decimal(254, 0, 0, false, 4) is 0.0254, so the result is value × 0.0254 /
                // 10000; 100000 gives 0.254.
                return (decimal)value * new decimal(254, 0, 0, false, 4) / 10000;
            }

            if (units == RT_PCB.TUnit.eImperial)
            {
                // The result is value / 10000, so 100000 gives 10.
                return (decimal)value / 10000;
            }

            // Units other than metric and imperial throw here, which also ends Convert with that
            // exception.
            throw new Exception("Unknown unit value");
        }

        public string GetMeasurementUnitName(RT_PCB.TUnit argUnit)
        {
            switch (argUnit)
            {
                case RT_PCB.TUnit.eMetric: return "mm";
                case RT_PCB.TUnit.eImperial: return "mil";
                // Convert appends this name, so only metric and imperial can be formatted.
                default: throw new Exception("Unknown unit: " + argUnit.ToString());
            }
        }
        #endregion Unit Convertation

        /// <summary>
        /// Falls back to imperial when there is no board.
        /// </summary>
        public RT_PCB.TUnit GetUnits() => board?.GetState_DisplayUnit() ?? RT_PCB.TUnit.eImperial;

        /// <inheritdoc/>
        public double CoordToMMs(int value) => EDP.Utils.CoordToMMs(value);

        /// <inheritdoc/>
        public double CoordToMils(int value) => EDP.Utils.CoordToMils(value);

        /// <inheritdoc/>
        public int MMsToCoord(double value) => EDP.Utils.MMsToCoord(value);

        /// <inheritdoc/>
        public int MilsToCoord(double value) => EDP.Utils.MilsToCoord(value);

        /// <inheritdoc/>
        public void ChangeUnits()
        {
            if (this.board == null)
            {
                return;
            }

            // Imperial switches to metric, and any other unit switches to imperial.
            var newUnits = this.GetUnits() == RT_PCB.TUnit.eImperial ? RT_PCB.TUnit.eMetric : RT_PCB.TUnit.eImperial;
            this.board.SetState_DisplayUnit(newUnits);
        }

        /// <summary>
        /// Reads the AnyAngleRetrace feature flag with a default of false, and also answers false
        /// when no internal options were obtained.
        /// </summary>
        public bool IsAnyAngelRetraceAvailable() => this.internalOptions?.ReadFeatureBoolean("PCB.Routing.AnyAngleRetrace", false) ?? false;

        #endregion Methods
    }
}
