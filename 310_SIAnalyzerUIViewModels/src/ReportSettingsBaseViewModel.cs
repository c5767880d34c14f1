/*
 * Holds the report's section choices as one flag set and shows each as a bool property, so a
 * settings view can switch sections on and off. Every change raises a notification for all
 * properties, which makes bound views re-read both the flags and the pass/fail result. Subclasses
 * supply the nets to report on, and the result is computed from those nets each time it is read.
 * The flags are loaded from the repository by ReadSettings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.Reporting;
using SIAnalyzer.Contracts.Repositories;
using SIAnalyzer.UI.Infrastructure.ViewModels;
using global::Infrastructure.Messaging.Interfaces;


namespace SIAnalyzer.UI.ViewModels
{
    public abstract class ReportSettingsBaseViewModel : ViewModelBase, IReport
    {
        /// <summary>
        /// The single source of truth for all section checkboxes and for ReportSettings, with one
        /// bit per property below; it starts as the enum's zero value until ReadSettings loads it.
        /// </summary>
        private ReportSettingsFlags settingsFlags;

        public bool IsLayerStackup
        {
            get => settingsFlags.HasFlag(ReportSettingsFlags.LayerStackUp);
            set
            {
                // Sets or clears only this property's bit and leaves the others alone: with
                // LayerStackUp|Delay stored, setting IsDelay to false leaves just LayerStackUp.
                // Setting a bit that is already set leaves the flags unchanged, but the
                // notification is still raised.
                settingsFlags = value ?
                    settingsFlags | ReportSettingsFlags.LayerStackUp :
                    settingsFlags & ~ReportSettingsFlags.LayerStackUp;

                // An empty property name is the INotifyPropertyChanged convention for "all
                // properties changed", so bindings to every flag, ReportSettings and Result
                // refresh together.
                RaisePropertyChanged(string.Empty);
            }
        }
        
        public bool IsNetsResults
        {
            get => settingsFlags.HasFlag(ReportSettingsFlags.NetsResults);
            set
            {
                settingsFlags = value ?
                    settingsFlags | ReportSettingsFlags.NetsResults :
                    settingsFlags & ~ReportSettingsFlags.NetsResults;

                RaisePropertyChanged(string.Empty);
            }
        }
        
        public bool IsImpedance
        {
            get => settingsFlags.HasFlag(ReportSettingsFlags.Impedance);
            set
            {
                settingsFlags = value ?
                    settingsFlags | ReportSettingsFlags.Impedance :
                    settingsFlags & ~ReportSettingsFlags.Impedance;

                RaisePropertyChanged(string.Empty);
            }
        }

        public bool IsDelay
        {
            get => settingsFlags.HasFlag(ReportSettingsFlags.Delay);
            set
            {
                settingsFlags = value ?
                    settingsFlags | ReportSettingsFlags.Delay :
                    settingsFlags & ~ReportSettingsFlags.Delay;

                RaisePropertyChanged(string.Empty);
            }
        }

        public bool IsCrosstalk
        {
            get => settingsFlags.HasFlag(ReportSettingsFlags.Crosstalk);
            set
            {
                settingsFlags = value ?
                    settingsFlags | ReportSettingsFlags.Crosstalk :
                    settingsFlags & ~ReportSettingsFlags.Crosstalk;

                RaisePropertyChanged(string.Empty);
            }
        }

        public bool IsInsertionLosses
        {
            get => settingsFlags.HasFlag(ReportSettingsFlags.InsertionLosses);
            set
            {
                settingsFlags = value ?
                    settingsFlags | ReportSettingsFlags.InsertionLosses :
                    settingsFlags & ~ReportSettingsFlags.InsertionLosses;

                RaisePropertyChanged(string.Empty);
            }
        }

        public bool IsInsertionLossesMagnitude
        {
            get => settingsFlags.HasFlag(ReportSettingsFlags.InsertionLossesMagnitude);
            set
            {
                settingsFlags = value ?
                    settingsFlags | ReportSettingsFlags.InsertionLossesMagnitude :
                    settingsFlags & ~ReportSettingsFlags.InsertionLossesMagnitude;

                RaisePropertyChanged(string.Empty);
            }
        }

        public bool IsInsertionLossesPhase
        {
            get => settingsFlags.HasFlag(ReportSettingsFlags.InsertionLossesPhase);
            set
            {
                settingsFlags = value ?
                    settingsFlags | ReportSettingsFlags.InsertionLossesPhase :
                    settingsFlags & ~ReportSettingsFlags.InsertionLossesPhase;

                RaisePropertyChanged(string.Empty);
            }
        }

        public bool IsReturnLosses
        {
            get => settingsFlags.HasFlag(ReportSettingsFlags.ReturnLosses);
            set
            {
                settingsFlags = value ?
                    settingsFlags | ReportSettingsFlags.ReturnLosses :
                    settingsFlags & ~ReportSettingsFlags.ReturnLosses;

                RaisePropertyChanged(string.Empty);
            }
        }

        public bool IsReturnLossesMagnitude
        {
            get => settingsFlags.HasFlag(ReportSettingsFlags.ReturnLossesMagnitude);
            set
            {
                settingsFlags = value ?
                    settingsFlags | ReportSettingsFlags.ReturnLossesMagnitude :
                    settingsFlags & ~ReportSettingsFlags.ReturnLossesMagnitude;

                RaisePropertyChanged(string.Empty);
            }
        }

        public bool IsReturnLossesPhase
        {
            get => settingsFlags.HasFlag(ReportSettingsFlags.ReturnLossesPhase);
            set
            {
                settingsFlags = value ?
                    settingsFlags | ReportSettingsFlags.ReturnLossesPhase :
                    settingsFlags & ~ReportSettingsFlags.ReturnLossesPhase;

                RaisePropertyChanged(string.Empty);
            }
        }

        public bool IsTimeDomainReflections
        {
            get => settingsFlags.HasFlag(ReportSettingsFlags.TimeDomainReflections);
            set
            {
                settingsFlags = value ?
                    settingsFlags | ReportSettingsFlags.TimeDomainReflections :
                    settingsFlags & ~ReportSettingsFlags.TimeDomainReflections;

                RaisePropertyChanged(string.Empty);
            }
        }

        /// <summary>
        /// Virtual so subclasses can refresh more state; the base version only raises the
        /// all-properties notification.
        /// </summary>
        public virtual void Update()
        {
            RaisePropertyChanged(string.Empty);
        }

        public void ReadSettings(ISIARepository repository, IMessenger messenger)
        {
            // Replaces every flag at once with the stored value, then calls Update so the view
            // shows the loaded state.
            this.settingsFlags = repository.ReadReportSettings();
            Update();
        }

        /// <summary>
        /// Maps a net class id to the nets included in the report; Result depends on this, so it
        /// must not return null.
        /// </summary>
        public abstract Dictionary<string, IReadOnlyList<INetConstraintsWrapperDataModel>> GetSelectedNetsDictionary();

        public abstract Dictionary<string, string[]> GetCalculatedNetClassValuesDictionary();

        public ReportSettingsFlags ReportSettings => settingsFlags;

        public string ProjectName { get; set; }
        
        public string DateTime { get; set; }

        /// <summary>
        /// Not cached: each read walks the current selection again, so it reflects the latest
        /// selection after any notification.
        /// </summary>
        public string Result => GetSimulationResult();

        private string GetSimulationResult()
        {
            var hasViolation = false;

            // Checks every net in every class; a single violation anywhere gives "FAILED", and an
            // empty dictionary or nets with no violations give "PASSED".
            foreach (var selectedNet in GetSelectedNetsDictionary())
            {
                foreach (var networkConstraint in selectedNet.Value)
                {
                    if (networkConstraint.HasAnyViolation)
                    {
                        hasViolation = true;
                    }
                }
            }

            return hasViolation ? "FAILED" : "PASSED";
        }
    }
}
