/*
 * Exposes a document's auto-recognition settings to the view as three switches and seven
 * semicolon-separated text fields. Getters always read straight from the document's settings
 * object, and setters never write that object themselves but hand each change to the repository.
 * Text input is parsed into a collection first, and only a successful parse reaches the
 * repository. Every setter raises its change notification afterwards, whether or not anything was
 * stored, so the view re-reads the value actually held. ResetSettings lets the owner refresh every
 * binding after the settings have changed elsewhere.
 */
namespace PDNAnalyzer.UI.ViewModels
{
    using PDNAnalyzer.UI.Helpers;
    using PDNAnalyzer.UI.Infrastructure.ViewModels;

    using Melnotro.Controls.Wpf.Dialogs;
    using PDNAnalyzer.Contracts.DataModel;
    using PDNAnalyzer.Contracts.Repositories;
    using global::Infrastructure.Messaging.Interfaces;

    public class AutoRecognitionSettingsViewModel : ViewModelBase
    {
        /// <summary>
        /// Only the document and repository are kept; the repository may be null, and each setter
        /// guards for that with a null-conditional call.
        /// </summary>
        public AutoRecognitionSettingsViewModel(IPDNADocument document, IPDNARepository repository, IMessenger messenger)
        {
            this.Document = document;
            this.Repository = repository;
        }


        protected IPDNARepository Repository { get; }
        protected IPDNADocument Document { get; }
        /// <summary>
        /// Reads through to the document on each access rather than holding a copy, so if the
        /// document's settings object is replaced, later reads follow the new one.
        /// </summary>
        protected IAutoRecognitionSettings Settings { get => this.Document.AutoRecognitionSettings; }

        public bool UsePowerPort
        {
            get => this.Settings.UsePowerPort;
            set
            {
                // With a null repository nothing is stored, but the notification below still
                // fires, so a toggled checkbox snaps back to the value the settings really hold.
                this.Repository?.SwitchAutoRecognitionUsePowerPortState(this.Settings, value);
                this.OnPropertyChanged(nameof(this.UsePowerPort));
            }
        }

        public bool UseSupplyNet
        {
            get => this.Settings.UseSupplyNet;
            set
            {
                this.Repository?.SwitchAutoRecognitionUseSupplyNetState(this.Settings, value);
                this.OnPropertyChanged(nameof(this.UseSupplyNet));
            }
        }

        public bool UseNetName
        {
            get => this.Settings.UseNetName;
            set
            {
                this.Repository?.SwitchAutoRecognitionUseNetNameState(this.Settings, value);
                this.OnPropertyChanged(nameof(this.UseNetName));
            }
        }

        public string NetNameMasks
        {
            // The stored collection is joined with ";" for display, and the setter splits on the
            // same separator, so a value read and written back unchanged round-trips.
            get => AutoRecognitionParameterParser.FromCollectionToString(this.Settings.NetNameMasks, ";");
            set
            {
                // If the text cannot be parsed, the repository is not called and the old
                // collection stays in place.
                if (AutoRecognitionParameterParser.TryFromStringToCollection(value, out var result, ";"))
                {
                    this.Repository?.SetAutoRecognitionNetMasks(this.Settings, result);
                }

                // Raised even after a failed parse, so the view re-reads the stored collection and
                // the rejected text is replaced by the last valid one.
                this.OnPropertyChanged(nameof(this.NetNameMasks));
            }
        }
        public string ResistorDesignators
        {
            get => AutoRecognitionParameterParser.FromCollectionToString(this.Settings.ResistorDesignators, ";");
            set
            {
                if (AutoRecognitionParameterParser.TryFromStringToCollection(value, out var result, ";"))
                {
                    this.Repository?.SetAutoRecognitionResistorDesignators(this.Settings, result);
                }

                this.OnPropertyChanged(nameof(this.ResistorDesignators));
            }
        }

        /// <summary>
        /// Like the other list fields, this one stores a change only through the repository and
        /// only after the text parses.
        /// </summary>
        public string DefaultConnectorsDesignators
        {
            get => AutoRecognitionParameterParser.FromCollectionToString(this.Settings.DefaultConnectorsDesignators, ";");
            set
            {
                if (AutoRecognitionParameterParser.TryFromStringToCollection(value, out var result, ";"))
                {
                    this.Repository?.SetAutoRecognitionDefaultConnectorsDesignators(this.Settings, result);
                }

                this.OnPropertyChanged(nameof(this.DefaultConnectorsDesignators));
            }
        }

        public string Capacitors
        {
            get => AutoRecognitionParameterParser.FromCollectionToString(this.Settings.Capacitors, ";");
            set
            {
                if (AutoRecognitionParameterParser.TryFromStringToCollection(value, out var result, ";"))
                {
                    this.Repository?.SetAutoRecognitionCapacitors(this.Settings, result);
                }

                this.OnPropertyChanged(nameof(this.Capacitors));
            }
        }

        public string InductorsDesignators
        {
            get => AutoRecognitionParameterParser.FromCollectionToString(this.Settings.InductorsDesignators, ";");
            set
            {
                if (AutoRecognitionParameterParser.TryFromStringToCollection(value, out var result, ";"))
                {
                    this.Repository?.SetAutoRecognitionInductorsDesignators(this.Settings, result);
                }

                this.OnPropertyChanged(nameof(this.InductorsDesignators));
            }
        }

        public string CustomSeriesDesignators
        {
            get => AutoRecognitionParameterParser.FromCollectionToString(this.Settings.CustomSeriesDesignators, ";");
            set
            {
                if (AutoRecognitionParameterParser.TryFromStringToCollection(value, out var result, ";"))
                {
                    this.Repository?.SetAutoRecognitionCustomSeriesDesignators(this.Settings, result);
                }

                this.OnPropertyChanged(nameof(this.CustomSeriesDesignators));
            }
        }

        /// <summary>
        /// The last list field; its setter follows the same parse, store and notify steps as the
        /// others.
        /// </summary>
        public string VRMKeywords
        {
            get => AutoRecognitionParameterParser.FromCollectionToString(this.Settings.VRMKeywords, ";");
            set
            {
                if (AutoRecognitionParameterParser.TryFromStringToCollection(value, out var result, ";"))
                {
                    this.Repository?.SetAutoRecognitionVRMKeywords(this.Settings, result);
                }

                this.OnPropertyChanged(nameof(this.VRMKeywords));
            }
        }

        /// <summary>
        /// Changes no data itself: it only raises notifications for all ten bound properties, so it
        /// must be called after the settings have already been reset through other code for the
        /// view to show the new values.
        /// </summary>
        public void ResetSettings()
        {
            this.OnPropertyChanged(nameof(UsePowerPort));
            this.OnPropertyChanged(nameof(UseSupplyNet));
            this.OnPropertyChanged(nameof(UseNetName));
            this.OnPropertyChanged(nameof(Capacitors));
            this.OnPropertyChanged(nameof(NetNameMasks));
            this.OnPropertyChanged(nameof(ResistorDesignators));
            this.OnPropertyChanged(nameof(DefaultConnectorsDesignators));
            this.OnPropertyChanged(nameof(InductorsDesignators));
            this.OnPropertyChanged(nameof(CustomSeriesDesignators));
            this.OnPropertyChanged(nameof(VRMKeywords));
        }
    }
}
