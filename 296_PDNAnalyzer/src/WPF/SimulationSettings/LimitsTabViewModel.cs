/*
 * Backs the limits tab by presenting current-density limits for surface layers, internal layers
 * and vias, plus two drill-size and max-current template pairs, as text bound to a cloned
 * SimulationSettings. Refresh converts the stored values into display units through the clone's
 * Visualisation. AfterPropertyChanges parses each edit, converts it back and stores it in the
 * clone. A counter suppresses write-back while values are loaded or written. Every notification
 * ends by asking the parent window view model to update its buttons, and the validity flags feed
 * both the IDataErrorInfo indexer and AvailableToApply.
 */
using PDNAnalyzer.WPF.ViewModel;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using PDNAnalyzer.Data.Settings;

namespace PDNAnalyzer.WPF.SimulationSettings
{
    public class LimitsTabViewModel : ViewModelBase, IDataErrorInfo
    {
        private const string InvalidString = "Invalid Value";
        private const string DoubleEngineerFormat = "0.00#E0";
        private const string InvalidNumericStringValueCaption = "Invalid value";
        private const string DoubleFormat = "0.000";

        private SimulationSettingsWindowViewModel parentWindowViewModel;

        /// <summary>
        /// A depth counter rather than a flag: each suppressing block increments then decrements
        /// it. Write-back therefore stays blocked until the outermost block finishes, even when
        /// Refresh runs inside the handler.
        /// </summary>
        private int suppressChanges;

        /// <summary>
        /// True only when all seven text fields parse as numbers; neither sign nor range is
        /// checked.
        /// </summary>
        public bool AvailableToApply
        {
            get
            {
                return SurfaceLayersMaxCurrentDensityTextValide
                    && InternalLayersMaxCurrentDensityTextValide
                    && ViaMaxCurrentDensityTextValide
                    && DrillSize1TextValide
                    && DrillSize2TextValide
                    && MaxCurrent1TextValide
                    && MaxCurrent2TextValide;
            }
        }

        #region IDataErrorInfo Members

        public string Error
        {
            get { return ""; }
        }

        /// <summary>
        /// WPF validation calls this with a bound property name. It returns the caption for a
        /// listed property whose text doesn't parse, and an empty string otherwise, including for
        /// any name not listed here.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName == "SurfaceLayersMaxCurrentDensity")
                {
                    if (!SurfaceLayersMaxCurrentDensityTextValide)
                        return InvalidNumericStringValueCaption;
                }
                else if (columnName == "InternalLayersMaxCurrentDensity")
                {
                    if (!InternalLayersMaxCurrentDensityTextValide)
                        return InvalidNumericStringValueCaption;
                }
                else if (columnName == "ViaMaxCurrentDensity")
                {
                    if (!ViaMaxCurrentDensityTextValide)
                        return InvalidNumericStringValueCaption;
                }
                else if (columnName == "DrillSize1")
                {
                    if (!DrillSize1TextValide)
                        return InvalidNumericStringValueCaption;
                }
                else if (columnName == "DrillSize2")
                {
                    if (!DrillSize2TextValide)
                        return InvalidNumericStringValueCaption;
                }
                else if (columnName == "MaxCurrent1")
                {
                    if (!MaxCurrent1TextValide)
                        return InvalidNumericStringValueCaption;
                }
                else if (columnName == "MaxCurrent2")
                {
                    if (!MaxCurrent2TextValide)
                        return InvalidNumericStringValueCaption;
                }
                return String.Empty;
            }

        }

        #endregion

        private string surfaceLayersMaxCurrentDensity = "3.3";
        public string SurfaceLayersMaxCurrentDensity
        {
            get { return surfaceLayersMaxCurrentDensity; }
            set { SetProperty(ref surfaceLayersMaxCurrentDensity, value, "SurfaceLayersMaxCurrentDensity"); }
        }
        public bool SurfaceLayersMaxCurrentDensityTextValide
        {
            // Only parseability is checked, so zero or negative densities are accepted and stored.
            get { return IsStringParsableToDouble(SurfaceLayersMaxCurrentDensity); }
        }

        private string internalLayersMaxCurrentDensity = "3.3";
        public string InternalLayersMaxCurrentDensity
        {
            get { return internalLayersMaxCurrentDensity; }
            set { SetProperty(ref internalLayersMaxCurrentDensity, value, "InternalLayersMaxCurrentDensity"); }
        }
        public bool InternalLayersMaxCurrentDensityTextValide
        {
            get { return IsStringParsableToDouble(InternalLayersMaxCurrentDensity); }
        }

        private string viaMaxCurrentDensity = "3.3";
        public string ViaMaxCurrentDensity
        {
            get { return viaMaxCurrentDensity; }
            set { SetProperty(ref viaMaxCurrentDensity, value, "ViaMaxCurrentDensity"); }
        }
        public bool ViaMaxCurrentDensityTextValide
        {
            get { return IsStringParsableToDouble(ViaMaxCurrentDensity); }
        }

        private string drillSize1 = "15";
        public string DrillSize1
        {
            get { return drillSize1; }
            set { SetProperty(ref drillSize1, value, "DrillSize1"); }
        }
        public bool DrillSize1TextValide
        {
            get { return IsStringParsableToDouble(DrillSize1); }
        }

        private string maxCurrent1 = "4.1";
        public string MaxCurrent1
        {
            get { return maxCurrent1; }
            set { SetProperty(ref maxCurrent1, value, "MaxCurrent1"); }
        }
        public bool MaxCurrent1TextValide
        {
            get { return IsStringParsableToDouble(MaxCurrent1); }
        }

        private string drillSize2 = "25";
        public string DrillSize2
        {
            get { return drillSize2; }
            set { SetProperty(ref drillSize2, value, "DrillSize2"); }
        }
        public bool DrillSize2TextValide
        {
            get { return IsStringParsableToDouble(DrillSize2); }
        }

        private string maxCurrent2 = "4.1";
        public string MaxCurrent2
        {
            get { return maxCurrent2; }
            set { SetProperty(ref maxCurrent2, value, "MaxCurrent2"); }
        }
        public bool MaxCurrent2TextValide
        {
            get { return IsStringParsableToDouble(MaxCurrent2); }
        }

        /// <summary>
        /// Set only by Init. Refresh, the change handler and CurrentDensityValueName all
        /// dereference it.
        /// </summary>
        public PDNAnalyzer.Data.Settings.SimulationSettings SettingsClone { get; private set; }

        private string sizesValue = "mil";
        public string SizesValue
        {
            get { return sizesValue; }
            set { SetProperty(ref sizesValue, value, "SizesValue"); }
        }

        public string CurrentDensityValueName
        {
            // Empty when the clone has no Visualisation, so the unit label simply disappears.
            get { return SettingsClone.Visualisation != null ? SettingsClone.Visualisation.GetCurrentDensityUnitString() : ""; }
        }

        public LimitsTabViewModel(SimulationSettingsWindowViewModel parentWindowViewModel)
        {
            this.parentWindowViewModel = parentWindowViewModel;
            // Subscribes to its own notifications, so every set, whether from a binding or from
            // Refresh, passes through AfterPropertyChanges.
            PropertyChanged += AfterPropertyChanges;
        }

        /// <summary>
        /// Must run before the other members are used, because they read through SettingsClone.
        /// </summary>
        public void Init(PDNAnalyzer.Data.Settings.SimulationSettings settingsClone)
        {
            this.SettingsClone = settingsClone;
            Refresh();
        }

        public void Refresh()
        {
            // Raising the counter above zero makes the sets below load text without writing it
            // back into the clone.
            suppressChanges++;

            // Densities are stored in the system unit and shown in the display unit, whose label
            // comes from CurrentDensityValueName.
            SurfaceLayersMaxCurrentDensity = DoubleToStringWithoutFormatting(SettingsClone.Visualisation.ConvertCurrentDensityFromSystemToDisplay(SettingsClone.Conductors.SurfaceLayersMaxCurrentDensity));
            InternalLayersMaxCurrentDensity = DoubleToStringWithoutFormatting(SettingsClone.Visualisation.ConvertCurrentDensityFromSystemToDisplay(SettingsClone.Conductors.InternalLayersMaxCurrentDensity));
            ViaMaxCurrentDensity = DoubleToStringWithoutFormatting(SettingsClone.Visualisation.ConvertCurrentDensityFromSystemToDisplay(SettingsClone.Conductors.ViaMaxCurrentDensity));

            SizesValue = SettingsClone.Visualisation.GetUnitSizeName();
            // Drill sizes are stored in mils and shown in the unit named by SizesValue. The max
            // currents below are shown without conversion.
            DrillSize1 = DoubleToStringWithoutFormatting(SettingsClone.Visualisation.ConvertSizeFromMilsToDisplay(SettingsClone.Conductors.DrillMaxCurrentSettings.TemplateDrill1Size));
            DrillSize2 = DoubleToStringWithoutFormatting(SettingsClone.Visualisation.ConvertSizeFromMilsToDisplay(SettingsClone.Conductors.DrillMaxCurrentSettings.TemplateDrill2Size));
            MaxCurrent1 = DoubleToStringWithoutFormatting(SettingsClone.Conductors.DrillMaxCurrentSettings.TemplateDrill1MaxCurrent);
            MaxCurrent2 = DoubleToStringWithoutFormatting(SettingsClone.Conductors.DrillMaxCurrentSettings.TemplateDrill2MaxCurrent);

            CallAllPropertiesChanged();
            suppressChanges--;
        }

        /// <summary>
        /// Acts only when no suppressing block is active. It parses just the property that changed
        /// and converts it from display units before storing; unparsable text is stored as 0
        /// through StringToDouble.
        /// </summary>
        private void AfterPropertyChanges(object sender, PropertyChangedEventArgs e)
        {
            if (suppressChanges == 0)
            {
                suppressChanges++;

                if (e.PropertyName == "SurfaceLayersMaxCurrentDensity")
                {
                    // Mirrors Refresh: the displayed density is converted back to the system unit
                    // before it is stored.
                    SettingsClone.Conductors.SurfaceLayersMaxCurrentDensity = SettingsClone.Visualisation.ConvertCurrentDensityFromDisplayToSystem(StringToDouble(SurfaceLayersMaxCurrentDensity));
                }
                else if (e.PropertyName == "InternalLayersMaxCurrentDensity")
                {
                    SettingsClone.Conductors.InternalLayersMaxCurrentDensity = SettingsClone.Visualisation.ConvertCurrentDensityFromDisplayToSystem(StringToDouble(InternalLayersMaxCurrentDensity));
                }
                else if (e.PropertyName == "ViaMaxCurrentDensity")
                {
                    SettingsClone.Conductors.ViaMaxCurrentDensity = SettingsClone.Visualisation.ConvertCurrentDensityFromDisplayToSystem(StringToDouble(ViaMaxCurrentDensity));
                }
                else if (e.PropertyName == "DrillSize1")
                {
                    // The displayed size is converted back to mils, the unit Refresh read it from.
                    SettingsClone.Conductors.DrillMaxCurrentSettings.TemplateDrill1Size = SettingsClone.Visualisation.ConvertSizeFromDisplayToMils(StringToDouble(DrillSize1));
                }
                else if (e.PropertyName == "MaxCurrent1")
                {
                    // Max currents are stored exactly as parsed, with no unit conversion.
                    SettingsClone.Conductors.DrillMaxCurrentSettings.TemplateDrill1MaxCurrent = StringToDouble(MaxCurrent1);
                }
                else if (e.PropertyName == "DrillSize2")
                {
                    SettingsClone.Conductors.DrillMaxCurrentSettings.TemplateDrill2Size = SettingsClone.Visualisation.ConvertSizeFromDisplayToMils(StringToDouble(DrillSize2));
                }
                else if (e.PropertyName == "MaxCurrent2")
                {
                    SettingsClone.Conductors.DrillMaxCurrentSettings.TemplateDrill2MaxCurrent = StringToDouble(MaxCurrent2);
                }

                // Called after every handled change so that bindings re-read the validity flags.
                CallAllPropertiesChanged();

                suppressChanges--;
            }

            // Runs for every notification, including suppressed ones, so the parent re-checks its
            // buttons after each set.
            parentWindowViewModel.UpdateButtons();
        }

        /// <summary>
        /// TryParse leaves 0 on failure, so unparsable text becomes 0 instead of throwing.
        /// </summary>
        private double StringToDouble(string str)
        {
            double value;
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
            return dbl.ToString(format, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Uses the same parse settings as StringToDouble, so a field that passes here converts to
        /// its parsed value rather than the fallback 0.
        /// </summary>
        private bool IsStringParsableToDouble(string str)
        {
            double value;
            return Double.TryParse(str, NumberStyles.Any, CultureInfo.CurrentCulture, out value);
        }
    }
}
