/*
 * Holds one analysis result for display: a voltage drop, a maximum via current and a current
 * density, each with a text form and a percentage. Setting a measured value also refreshes its
 * text companion. Setting a percentage re-derives an Ok, Warning or Error verdict through
 * AnalyzeResultHelper and the matching resource caption. The verdicts and captions store nothing
 * and are recomputed on every read, so only the percentage setters announce them. Success and
 * Passed are plain flags the owner sets alongside the figures.
 */
using System;
using System.Globalization;

using Melnotro.Data.Dimensional;

using PDNAnalyzer.UI.Enums;
using PDNAnalyzer.UI.Helpers;
using PDNAnalyzer.UI.Properties;

using Resource = PDNAnalyzer.UI.Properties.Resource;

namespace PDNAnalyzer.UI.ViewModels
{
    using PDNAnalyzer.UI.Infrastructure.ViewModels;

    public class AnalyzeResultViewModel : ViewModelBase
    {
        /// <summary>
        /// Each measured value has a string twin that is rewritten whenever the value is set, so
        /// the two stay in step as long as callers go through the properties rather than the
        /// fields.
        /// </summary>
        private ElectricVoltageValue voltageDrop;
        private ElectricCurrentValue maxViaCurrent;
        private double currentDensity;
        private bool success;
        private bool passed;
        private string voltageDropStr;
        private string maxViaCurrentStr;
        private string currentDensityStr;
        /// <summary>
        /// The three percentages are the only inputs to the verdicts and caption texts below;
        /// changing them is what moves a result between Ok, Warning and Error.
        /// </summary>
        private double voltageDropPercent;
        private double currentDensityPercent;
        private double maxViaCurrentPercent;


        public bool Success
        {
            get => this.success;
            set => this.Set(ref this.success, value);
        }

        public bool Passed
        {
            get => this.passed;
            set => this.Set(ref this.passed, value);
        }

        public ElectricVoltageValue VoltageDrop
        {
            get => this.voltageDrop;
            // The field is written before VoltageDropStr is refreshed, and both happen before this
            // property's own notification, so a listener reacting to it already sees the matching
            // text.
            set
            {
                voltageDrop = value;
                this.VoltageDropStr = value.ToString();
                OnPropertyChanged();
            }
        }

        public string VoltageDropStr
        {
            get => this.voltageDropStr;
            set => this.Set(ref this.voltageDropStr, value); 
        }

        public ElectricCurrentValue MaxViaCurrent
        {
            get => this.maxViaCurrent;
            set
            {
                maxViaCurrent = value;
                this.MaxViaCurrentStr = value.ToString();
                OnPropertyChanged();
            }
        }

        public string MaxViaCurrentStr
        {
            get => this.maxViaCurrentStr;
            set => this.Set(ref this.maxViaCurrentStr, value);
        }

        public double CurrentDensity
        {
            get => this.currentDensity;
            set
            {
                currentDensity = value;
                // Formatted with the invariant culture, so 0.5 always shows as "0.5" whatever the
                // UI locale, unlike the voltage and via current strings, which use the value
                // types' default ToString.
                this.CurrentDensityStr = value.ToString(CultureInfo.InvariantCulture);
                OnPropertyChanged();
            }
        }

        public string CurrentDensityStr 
        {
            get => this.currentDensityStr;
            set => this.Set(ref this.currentDensityStr, value);
        }

        public double VoltageDropPercent
        {
            get => this.voltageDropPercent;
            // Besides this property, the dependent caption and verdict are named, since both are
            // computed from this percentage and have no setter that could announce their change.
            set => this.SetAndNotifyChangedProperties(ref this.voltageDropPercent, value, nameof(this.VoltageDropPercent),
                nameof(this.VoltageDropResultBarText), nameof(this.VoltageDropResult));
        }

        public string VoltageDropResultBarText
        {
            get
            {
                // Any AnalyzeResult other than the three handled ones makes this getter throw, so
                // a binding that reads it fails rather than showing an empty caption.
                switch (this.VoltageDropResult)
                {
                    case AnalyzeResult.Ok:
                        return Resource.PDNAnalyzer_VoltageDropResultOk;
                    case AnalyzeResult.Warning:
                        return Resource.PDNAnalyzer_VoltageDropResultWarning;
                    case AnalyzeResult.Error:
                        return Resource.PDNAnalyzer_VoltageDropResultError;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        public string CurrentDensityResultBarText
        {
            get
            {
                switch (this.CurrentDensityResult)
                {
                    case AnalyzeResult.Ok:
                        return Resource.PDNAnalyzer_CurrentDensityResultOk;
                    case AnalyzeResult.Warning:
                        return Resource.PDNAnalyzer_CurrentDensityResultWarning;
                    case AnalyzeResult.Error:
                        return Resource.PDNAnalyzer_CurrentDensityResultError;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        public string ViaCurrentResultBarText
        {
            get
            {
                switch (this.MaxViaCurrentResult)
                {
                    case AnalyzeResult.Ok:
                        return Resource.PDNAnalyzer_ViaCurrentResultOk;
                    case AnalyzeResult.Warning:
                        return Resource.PDNAnalyzer_ViaCurrentResultWarning;
                    case AnalyzeResult.Error:
                        return Resource.PDNAnalyzer_ViaCurrentResultError;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Each verdict is mapped from its percentage on every read; nothing is cached, so a result
        /// can never lag behind the percentage it comes from.
        /// </summary>
        public AnalyzeResult VoltageDropResult => AnalyzeResultHelper.GetResultFromPercentage(this.VoltageDropPercent);

        public AnalyzeResult CurrentDensityResult => AnalyzeResultHelper.GetResultFromPercentage(this.CurrentDensityPercent);

        public AnalyzeResult MaxViaCurrentResult => AnalyzeResultHelper.GetResultFromPercentage(this.MaxViaCurrentPercent);

        /// <summary>
        /// Follows the same pattern as VoltageDropPercent, refreshing the current density caption
        /// and verdict.
        /// </summary>
        public double CurrentDensityPercent
        {
            get => this.currentDensityPercent;
            set => this.SetAndNotifyChangedProperties(ref this.currentDensityPercent, value, nameof(this.CurrentDensityPercent),
                nameof(this.CurrentDensityResultBarText), nameof(this.CurrentDensityResult));
        }
        public double MaxViaCurrentPercent
        {
            get => this.maxViaCurrentPercent;
            // The via caption is named ViaCurrentResultBarText, not MaxViaCurrent..., so a rename
            // here must change this nameof list too.
            set => this.SetAndNotifyChangedProperties(ref this.maxViaCurrentPercent, value, nameof(this.MaxViaCurrentPercent),
                nameof(this.ViaCurrentResultBarText), nameof(this.MaxViaCurrentResult));
        }
    }
}
