/*
 * Backs the conductor settings tab by showing a cloned SimulationSettings as editable text fields
 * and writing each edit back into that clone. Init stores the clone and calls Refresh, which fills
 * every text property from the settings while a flag stops write-back. Later property changes
 * reach this class's own handler, which parses the edited text into the clone, keeps custom
 * conductivity and resistivity reciprocal, and re-reads the simulated conductivity. The validity
 * flags feed both the IDataErrorInfo indexer and AvailableToApply. Every notification also asks
 * the parent window view model to update its buttons.
 */
using PDNAnalyzer.WPF.ViewModel;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using PDNAnalyzer.Data.Settings;
using PDNAnalyzer.Common;

namespace PDNAnalyzer.WPF.SimulationSettings
{
    public class ConductorsTabViewModel : ViewModelBase, IDataErrorInfo
    {
        private const string InvalidString = "Invalid Value";
        private const string DoubleEngineerFormat = "0.00#E0";
        private const string InvalidNumericStringValueCaption = "Invalid value";
        private const string DoubleFormat = "0.000";

        private SimulationSettingsWindowViewModel parentWindowViewModel;

        /// <summary>
        /// While true, the change handler skips writing values back into SettingsClone. It is set
        /// during Refresh and while the handler itself runs, so sets made there don't recurse.
        /// </summary>
        private bool suppressPropertyChangedAction;

        /// <summary>
        /// True only when all six fields pass their checks. The custom temperature, conductivity
        /// and resistivity checks pass automatically when ConductivityBy is not Custom, so text
        /// left in those fields doesn't block applying.
        /// </summary>
        public bool AvailableToApply
        {
            get { return CustomTempTextValide 
                     && CustomConductivityTextValide 
                     && CustomResistivityTextValide 
                     && TempCompensationTextValide 
                     && TempCompensationAlphaTextValide
                     && ViaWallThicknessTextValide; }
        }

        #region IDataErrorInfo Members

        public string Error
        {
            // No object-level error is reported; per-field messages come only from the indexer
            // below.
            get { return ""; }
        }

        /// <summary>
        /// WPF validation calls this with a bound property name. It returns the caption for a
        /// listed property whose text is invalid, and an empty string otherwise, including for any
        /// name not listed here.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName == "CustomConductivity")
                {
                    if (!CustomConductivityTextValide)
                        return InvalidNumericStringValueCaption;
                }
                else if (columnName == "CustomTemp")
                {
                    if (!CustomTempTextValide)
                        return InvalidNumericStringValueCaption;
                }
                else if (columnName == "CustomResistivity")
                {
                    if (!CustomResistivityTextValide)
                        return InvalidNumericStringValueCaption;
                }
                else if (columnName == "TempCompensationAlpha")
                {
                    if (!TempCompensationAlphaTextValide)
                        return InvalidNumericStringValueCaption;
                }
                else if (columnName == "TempCompensation")
                {
                    if (!TempCompensationTextValide)
                        return InvalidNumericStringValueCaption;
                }
                else if (columnName == "ViaWallThickness")
                {
                    if (!ViaWallThicknessTextValide)
                        return InvalidNumericStringValueCaption;
                }
                return String.Empty;
            }

        }

        #endregion

        private ConductivitySettings.ConductivitySourceType conductivityBy = ConductivitySettings.ConductivitySourceType.Custom;
        public ConductivitySettings.ConductivitySourceType ConductivityBy
        {
            get { return conductivityBy; }
            set { SetProperty(ref conductivityBy, value, "ConductivityBy"); }
        }
        /// <summary>
        /// Gates the custom-parameter validity checks below; it is true only for the Custom source.
        /// </summary>
        public bool IsUseCustomConductivityParameters
        {
            get { return ConductivityBy == ConductivitySettings.ConductivitySourceType.Custom; }
        }

        private string customTemp = "25";
        public string CustomTemp
        {
            get { return customTemp; }
            set { SetProperty(ref customTemp, value, "CustomTemp"); }
        }
        public bool CustomTempTextValide
        {
            // Any text that parses under NumberStyles.Any in the current culture passes; no range
            // is checked.
            get { return IsStringParsableToDouble(CustomTemp) || !IsUseCustomConductivityParameters; }
        }

        public string PureCopperConductivity
        {
            get { return DoubleToStringWithFormatting(DoubleEngineerFormat, SimulationConstants.BasePureCopperConductivity); }
        }
        public string PureCopperResistivity
        {
            // Resistivity is shown as the reciprocal of the base conductivity, in the same
            // engineering format.
            get { return DoubleToStringWithFormatting(DoubleEngineerFormat, 1.0 / SimulationConstants.BasePureCopperConductivity); }
        }
        public string PureCopperBaseTemperature
        {
            get { return DoubleToString(SimulationConstants.BaseTemp); }
        }
        public string PCBCopperConductivity
        {
            get { return DoubleToStringWithFormatting(DoubleEngineerFormat, SimulationConstants.BasePcbCopperConductivity); }
        }
        public string PCBCopperResistivity
        {
            get { return DoubleToStringWithFormatting(DoubleEngineerFormat, 1.0 / SimulationConstants.BasePcbCopperConductivity); }
        }
        public string PCBCopperBaseTemperature
        {
            get { return DoubleToString(SimulationConstants.BaseTemp); }
        }

        private string customConductivity = "4.7e7";
        public string CustomConductivity
        {
            get { return customConductivity; }
            set { SetProperty(ref customConductivity, value, "CustomConductivity"); }
        }
        public bool CustomConductivityTextValide
        {
            get 
            { 
                // The value must parse and be strictly positive, since resistivity is derived as
                // its reciprocal. For example, "0" or "-1" is invalid while ConductivityBy is
                // Custom.
                return (IsStringParsableToDouble(CustomConductivity) 
                        && StringToDouble(CustomConductivity) > 0.0) 
                        || !IsUseCustomConductivityParameters; 
            }
        }

        private string customResistivity = "2.1e-8";
        public string CustomResistivity
        {
            get { return customResistivity; }
            set { SetProperty(ref customResistivity, value, "CustomResistivity"); }
        }
        public bool CustomResistivityTextValide
        {
            get 
            {
                // Same rule as conductivity: it must parse and be above zero, because the handler
                // inverts it.
                return (IsStringParsableToDouble(CustomResistivity)
                        && StringToDouble(CustomResistivity) > 0.0)
                        || !IsUseCustomConductivityParameters;
            }
        }

        private string tempCompensation = "25.0";
        public string TempCompensation
        {
            get { return tempCompensation; }
            set { SetProperty(ref tempCompensation, value, "TempCompensation"); }
        }
        public bool TempCompensationTextValide
        {
            get { return IsStringParsableToDouble(TempCompensation); }
        }

        private string tempCompensationAlpha = "0.4";
        public string TempCompensationAlpha
        {
            get { return tempCompensationAlpha; }
            set { SetProperty(ref tempCompensationAlpha, value, "TempCompensationAlpha"); }
        }
        public bool TempCompensationAlphaTextValide
        {
            get { return IsStringParsableToDouble(TempCompensationAlpha); }
        }

        /// <summary>
        /// Placeholder text until Refresh or a change calls UpdateSimConductivityAndResistivity.
        /// </summary>
        private string simConductivity = "Invalid Value";
        public string SimConductivity
        {
            get { return simConductivity; }
            set { SetProperty(ref simConductivity, value, "SimConductivity"); }
        }

        private string simResistivity = "Invalid Value";
        public string SimResistivity
        {
            get { return simResistivity; }
            set { SetProperty(ref simResistivity, value, "SimResistivity"); }
        }

        public PDNAnalyzer.Data.Settings.SimulationSettings SettingsClone { get; private set; }

        private string viaWallThickness = "0.7";
        public string ViaWallThickness
        {
            get { return viaWallThickness; }
            set { SetProperty(ref viaWallThickness, value, "ViaWallThickness"); }
        }
        public bool ViaWallThicknessTextValide
        {
            get { return IsStringParsableToDouble(ViaWallThickness); }
        }

        private string sizesValue = "mil";
        public string SizesValue
        {
            get { return sizesValue; }
            set { SetProperty(ref sizesValue, value, "SizesValue"); }
        }

        public string CurrentDensityValueName
        {
            // Empty when the clone has no Visualisation; SettingsClone itself must already be set
            // by Init.
            get { return SettingsClone.Visualisation != null ? SettingsClone.Visualisation.GetCurrentDensityUnitString() : ""; }
        }

        public ConductorsTabViewModel(SimulationSettingsWindowViewModel parentWindowViewModel)
        {
            this.parentWindowViewModel = parentWindowViewModel;
            // Subscribes to its own notifications, so every set, whether from a binding or from
            // code in this class, passes through the handler below.
            PropertyChanged += ConductorsTabViewModel_PropertyChanged;
        }

        /// <summary>
        /// Must run before the other members are used, because Refresh, the change handler and
        /// several getters dereference SettingsClone.
        /// </summary>
        public void Init(PDNAnalyzer.Data.Settings.SimulationSettings settingsClone)
        {
            this.SettingsClone = settingsClone;
            Refresh();
        }

        public void Refresh()
        {
            // With the flag set, the sets below raise notifications that the handler ignores.
            // Loading values therefore neither writes them back into the clone nor triggers the
            // reciprocal updates.
            suppressPropertyChangedAction = true;

            ConductivityBy = SettingsClone.Conductors.ConductivitySettings.ConductivitySource;

            CustomTemp = DoubleToString(SettingsClone.Conductors.ConductivitySettings.BaseTemperature);
            // DoubleEngineerFormat keeps two to three decimals. With a period as decimal
            // separator, 4.7e7 shows as "4.70E7" here, and its reciprocal of about 2.1277e-8 shows
            // as "2.128E-8" on the next line.
            CustomConductivity = DoubleToStringWithFormatting(DoubleEngineerFormat, SettingsClone.Conductors.ConductivitySettings.CustomBaseConductiviy);
            CustomResistivity = DoubleToStringWithFormatting(DoubleEngineerFormat, 1.0 / SettingsClone.Conductors.ConductivitySettings.CustomBaseConductiviy);

            TempCompensation = DoubleToString(SettingsClone.Conductors.ConductivitySettings.WorkTemperature);
            TempCompensationAlpha = DoubleToStringWithoutFormatting(SettingsClone.Conductors.ConductivitySettings.Alpha);

            UpdateSimConductivityAndResistivity();

            SizesValue = SettingsClone.Visualisation.GetUnitSizeName();
            // The stored thickness is in mils and is converted into the display unit named by
            // SizesValue.
            ViaWallThickness = DoubleToStringWithoutFormatting(SettingsClone.Visualisation.ConvertSizeFromMilsToDisplay(SettingsClone.Conductors.ViaWallThickness));

            CallAllPropertiesChanged();

            suppressPropertyChangedAction = false;
        }

        /// <summary>
        /// Writes only the edited property back into the clone. Setting the flag first means sets
        /// made inside this method, such as CustomResistivity in the conductivity branch, re-enter
        /// only far enough to reach UpdateButtons.
        /// </summary>
        private void ConductorsTabViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!suppressPropertyChangedAction)
            {
                suppressPropertyChangedAction = true;

                if (e.PropertyName == "ConductivityBy")
                {
                    SettingsClone.Conductors.ConductivitySettings.ConductivitySource = ConductivityBy;

                    UpdateSimConductivityAndResistivity();
                }
                else if (e.PropertyName == "CustomTemp")
                {

                    SettingsClone.Conductors.ConductivitySettings.CustomBaseTemperature = StringToDouble(CustomTemp);

                    UpdateSimConductivityAndResistivity();
                }
                else if (e.PropertyName == "CustomConductivity")
                {
                    SettingsClone.Conductors.ConductivitySettings.CustomBaseConductiviy = StringToDouble(CustomConductivity);
                    // Keeps resistivity the reciprocal of the new conductivity: typing "5e7" sets
                    // the resistivity text to about 2e-8. A zero, negative or unparsable entry
                    // parses to 0 or below, so the resistivity text is left unchanged.
                    CustomResistivity = SettingsClone.Conductors.ConductivitySettings.CustomBaseConductiviy > 0.0 ? DoubleToStringWithoutFormatting(1.0 / SettingsClone.Conductors.ConductivitySettings.CustomBaseConductiviy) : CustomResistivity;

                    UpdateSimConductivityAndResistivity();
                }
                else if (e.PropertyName == "CustomResistivity")
                {
                    var resistivityValue = StringToDouble(CustomResistivity);
                    // This is the inverse direction: resistivity "2e-8" sets the conductivity text
                    // to about 5e7. The clone's conductivity is then re-parsed from that text, so
                    // a non-positive resistivity leaves the previous conductivity stored.
                    CustomConductivity = resistivityValue > 0.0 ? DoubleToStringWithoutFormatting(1.0 / resistivityValue) : CustomConductivity;
                    SettingsClone.Conductors.ConductivitySettings.CustomBaseConductiviy = StringToDouble(CustomConductivity);

                    UpdateSimConductivityAndResistivity();
                }
                else if (e.PropertyName == "TempCompensation")
                {
                    SettingsClone.Conductors.ConductivitySettings.WorkTemperature = StringToDouble(TempCompensation);

                    UpdateSimConductivityAndResistivity();
                }
                else if (e.PropertyName == "TempCompensationAlpha")
                {
                    SettingsClone.Conductors.ConductivitySettings.Alpha = StringToDouble(TempCompensationAlpha);

                    UpdateSimConductivityAndResistivity();
                }
                else if (e.PropertyName == "ViaWallThickness")
                {
                    // The display-unit thickness is converted back to mils for storage. This
                    // branch doesn't feed the simulated conductivity, so it doesn't call the
                    // update.
                    SettingsClone.Conductors.ViaWallThickness = SettingsClone.Visualisation.ConvertSizeFromDisplayToMils(StringToDouble(ViaWallThickness));
                }

                // Called after every handled change so that bindings re-read derived values such
                // as the validity flags and SimConductivity.
                CallAllPropertiesChanged();

                suppressPropertyChangedAction = false;
            }

            // Runs for every notification, including those raised while suppressed, so the parent
            // re-checks its buttons after each set.
            parentWindowViewModel.UpdateButtons();
        }

        /// <summary>
        /// TryParse leaves 0 on failure, so unparsable text becomes 0 instead of throwing. Such
        /// input is reported by the TextValide flags.
        /// </summary>
        private double StringToDouble(string str)
        {
            double value;
            // NumberStyles.Any accepts exponents, thousands separators, currency symbols and
            // parentheses; the current culture sets the decimal separator.
            Double.TryParse(str, NumberStyles.Any, CultureInfo.CurrentCulture, out value);
            return value;
        }

        private string DoubleToString(double dbl)
        {
            return dbl.ToString(CultureInfo.CurrentCulture);
        }

        private string DoubleToStringWithoutFormatting(double dbl)
        {
            return dbl.ToString(CultureInfo.CurrentCulture);
        }

        private string DoubleToStringWithFormatting(string format, double dbl)
        {
            // Applies a custom numeric format such as DoubleEngineerFormat in the current culture.
            return dbl.ToString(format, CultureInfo.CurrentCulture);
        }

        private bool IsStringParsableToDouble(string str)
        {
            double value;
            return Double.TryParse(str, NumberStyles.Any, CultureInfo.CurrentCulture, out value);
        }

        /// <summary>
        /// Shows the clone's WorkConductivity and its reciprocal in engineering format. A zero or
        /// negative value shows InvalidString for both instead of dividing by zero.
        /// </summary>
        private void UpdateSimConductivityAndResistivity()
        {
            var value = SettingsClone.Conductors.ConductivitySettings.WorkConductivity;
            SimConductivity = value > 0.0 ? value.ToString(DoubleEngineerFormat, CultureInfo.CurrentCulture) : InvalidString;
            SimResistivity = value > 0.0 ? (1.0 / value).ToString(DoubleEngineerFormat, CultureInfo.CurrentCulture) : InvalidString;
        }
    }
}
