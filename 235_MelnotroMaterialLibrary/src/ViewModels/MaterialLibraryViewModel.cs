/*
 * View model for a material library view that takes its services from the DI container in the
 * constructor and offers commands to open a settings dialog, export or import the user library as
 * an XML file, and react to a change of unit selection. Its settings are a MaterialLibrarySettings
 * holding DimPreferences. ConfigureSettings replaces those preferences, and OnAfterInitialized
 * then writes per-unit-system auto precisions into them from the optional precision provider. When
 * the selected unit changes, the temperature unit is set to match the length unit through a
 * converter.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Data.Dimensional;
using Melnotro.Data.Dimensional.Collections;
using Melnotro.Data.Dimensional.Wpf;
using Melnotro.ExtensibleLibraries;
using Melnotro.ExtensibleLibraries.Wpf;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Interactivity;
using Melnotro.Infrastructure.Interactivity.FileDialogs;
using Melnotro.Infrastructure.Wpf;
using Melnotro.Infrastructure.Wpf.Commands;
using Melnotro.Infrastructure.Wpf.Dialogs;
using Melnotro.Infrastructure.Wpf.Interactivity.FileDialogs;
using Melnotro.MaterialLibrary.Component;
using Melnotro.MaterialLibrary.Component.Configuration;
using Melnotro.MaterialLibrary.Converters;
using Melnotro.MaterialLibrary.Settings;
using IDimPreferences = Melnotro.Data.Dimensional.IDimPreferences;
using SimpleCommand = Melnotro.Infrastructure.Wpf.Commands.SimpleCommand;

namespace Melnotro.MaterialLibrary.ViewModels
{
    public class MaterialLibraryViewModel : ViewModelBase
    {
        /// <summary>
        /// Created once in the constructor and used only by UpdateTemperatureUnitPreferences to map
        /// a length unit to a temperature unit.
        /// </summary>
        private readonly LengthUnitIdToTemperatureIdConverter lengthUnitIdToTemperatureIdConverter;

        /// <summary>
        /// Returned by ViewId.
        /// </summary>
        public const string CViewId = "MaterialLibrary";
        /// <summary>
        /// Joined to FullSettingsPath to build GrigSettingsKey.
        /// </summary>
        public const string CGridSettingsId = "MainGrid";

        /// <summary>
        /// Every service is required through Resolve except the precision provider. The load and
        /// save commands use the Melnotro.Controls.Wpf SimpleCommand, while the other commands use
        /// the Infrastructure one named by the alias.
        /// </summary>
        public MaterialLibraryViewModel(IDIContainer container) : base(container)
        {
            lengthUnitIdToTemperatureIdConverter = new LengthUnitIdToTemperatureIdConverter();

            Container = container;
            // This is the same source name that HaveUserMaterial counts entities by.
            DefaultSourceName = Config.UserSourceName;
            MaterialLibraryComponent = container.Resolve<IMaterialLibraryComponent>();
            LibraryDataSource = container.Resolve<IExtensibleLibraryDataSource>();
            GridSettingsIdProvider = container.Resolve<IEntityGridSettingsIdProvider>();
            ColumnsProvider = container.Resolve<IColumnsProvider>();
            AttachedPropertiesProvider = container.Resolve<IAttachedPropertiesProvider>();
            PropertyVisualMetadataProvider = container.Resolve<IPropertyVisualMetadataProvider>();
            // TryResolve can leave this null, and SetPrecisions then does nothing.
            PrecisionProvider = container.TryResolve<IPrecisionProvider>();
            OpenSettingsCommand = new SimpleCommand(OpenSettingsExecuted, OpenSettingsCanExecute);
            LoadLibraryCommand = new Melnotro.Controls.Wpf.SimpleCommand(LoadLibraryCommandExecute);
            SaveLibraryCommand = new Melnotro.Controls.Wpf.SimpleCommand(SaveLibraryCommandExecute, CanSaveLibraryCommandExecute);
            SelectionUnitChangedCommand = new SimpleCommand(SelectionUnitChangedExecute);
        }

        private IDIContainer Container { get; }

        public sealed override string ViewId => CViewId;

        public string DefaultSourceName { get; }

        public IPrecisionProvider PrecisionProvider { get; }

        public IMaterialLibraryComponent MaterialLibraryComponent { get; }

        public IExtensibleLibraryDataSource LibraryDataSource { get; }

        public IColumnsProvider ColumnsProvider { get; }

        public IAttachedPropertiesProvider AttachedPropertiesProvider { get; }

        public IPropertyVisualMetadataProvider PropertyVisualMetadataProvider { get; }

        /// <summary>
        /// Passed to the settings dialog view model as its gridSettingsKey constructor argument.
        /// </summary>
        public string GrigSettingsKey => SettingsPath.Combine(FullSettingsPath, CGridSettingsId);

        public IEntityGridSettingsIdProvider GridSettingsIdProvider { get; }

        public ICommand OpenSettingsCommand { get; }

        public ICommand SaveChangesCommand { get; }

        public ICommand LoadLibraryCommand { get; }

        public ICommand SaveLibraryCommand { get; }

        public ICommand SelectionUnitChangedCommand { get; }

        protected sealed override Type RequiredSettingsType => typeof(MaterialLibrarySettings);

        /// <summary>
        /// Hides the base property with a cast, which relies on the base holding the type given by
        /// RequiredSettingsType.
        /// </summary>
        public new MaterialLibrarySettings Settings
        {
            get => (MaterialLibrarySettings)base.Settings;
            set => base.Settings = value;
        }

        protected sealed override object CreateDefaultSettings()
        {
            var s = new MaterialLibrarySettings();
            s.DimPreferences = DimPreferences.CreateAsIsUnitAutoPrecisionPreferences();
            
            return s;
        }

        /// <summary>
        /// Builds new preferences from DimPreferences.Current when there is one, and otherwise
        /// falls back to auto-unit preferences. This discards the as-is preferences set by
        /// CreateDefaultSettings.
        /// </summary>
        protected sealed override void ConfigureSettings()
        {
            if (Settings != null)
            {
                Settings.DimPreferences = DimPreferences.Current != null ? new DimPreferences(DimPreferences.Current) : DimPreferences.CreateAutoUnitPreferences();
            }
        }

        /// <summary>
        /// Precisions are applied only once settings exist and carry preferences.
        /// </summary>
        protected sealed override void OnAfterInitialized()
        {
            if (Settings?.DimPreferences != null)
            {
                SetPrecisions(Settings?.DimPreferences);
            }
        }

        /// <summary>
        /// Returns early when there are no preferences or no length unit. Otherwise it builds a new
        /// DimPreferences from the current one, edits the temperature entry of that new object, and
        /// assigns it back, so Settings.DimPreferences is replaced even when the temperature entry
        /// is left unchanged.
        /// </summary>
        private void UpdateTemperatureUnitPreferences()
        {
            var lengthUnitPreference = Settings.DimPreferences?.UnitPreferences.FirstOrDefault(
                unitPreferences => unitPreferences.Dimension == Dimension.Length);

            if (lengthUnitPreference?.DimUnitId == null)
            {
                return;
            }

            var settings = new DimPreferences(Settings.DimPreferences);
            var temperatureUnitPreference = settings.UnitPreferences.FirstOrDefault(
                unitPreferences => unitPreferences.Dimension == Dimension.Temperature);

            // The result is dynamic, so the DimUnitId constructor overload used below is chosen at
            // run time from the converter's actual return type. A null result leaves the
            // temperature unit as it was.
            dynamic temperatureUnitId = lengthUnitIdToTemperatureIdConverter.Convert(
                (LengthUnit)lengthUnitPreference.DimUnitId.Value.UnitId, null, null, null);

            if (temperatureUnitPreference != null && temperatureUnitId != null)
            {
                temperatureUnitPreference.DimUnitId = new DimUnitId(Dimension.Temperature, temperatureUnitId);
            }

            Settings.DimPreferences = settings;
        }

        /// <summary>
        /// For each pair of Dimension and UnitSystem values, this builds a digits-of-precision auto
        /// precision. Metric uses MetricDigits, and every other unit system uses ImperialDigits.
        /// For example, with MetricDigits = 4, the Length/Metric entry gets 4 digits plus a
        /// micrometre override of 2.
        /// </summary>
        private void SetPrecisions(DimPreferences preference)
        {
            if (preference == null || PrecisionProvider == null)
            {
                return;
            }

            foreach (var dimension in System.Enum.GetValues(typeof(Dimension)).Cast<Dimension>())
            {
                if (!preference.UnitPreferences.TryGetByKey(dimension, out var dimPreference))
                {
                    // Used when the preferences have no entry for this dimension.
                    dimPreference = new DimUnitPreferences(dimension);
                }

                foreach (var unitSystem in System.Enum.GetValues(typeof(UnitSystem)).Cast<UnitSystem>())
                {
                    var digits = unitSystem == UnitSystem.Metric
                        ? PrecisionProvider.MetricDigits
                        : PrecisionProvider.ImperialDigits;
                    var autoPrecision = new DimUnitAutoPrecision(DimUnitAutoPrecisionType.DigitsOfPrecision, digits);

                    if (dimension == Dimension.Length)
                    {
                        if (unitSystem == UnitSystem.Metric)
                        {
                            // The zero value is used only to get the micrometre DimUnitId as a map
                            // key.
                            IDimValue dimValue = LengthMicrometreValue.Zero;
                            autoPrecision.UnitsAutoPrecisionMap.Add(dimValue.DimUnitId, MaxSiUnitPrecision);
                        }
                        else
                        {
                            IDimValue dimValue = LengthInchValue.Zero;
                            autoPrecision.UnitsAutoPrecisionMap.Add(dimValue.DimUnitId, MaxImperialUnitPrecision);
                        }
                    }

                    // The indexer overwrites any auto precision already stored for this unit
                    // system.
                    dimPreference.AutoPrecisions[unitSystem] = autoPrecision;
                }
            }
        }

        private Guid selectedTypeId;

        /// <summary>
        /// Passed to the settings dialog as its typeId argument, and SetAndNotify raises the change
        /// notification.
        /// </summary>
        public Guid SelectedTypeId
        {
            get => selectedTypeId;
            set => SetAndNotify(ref selectedTypeId, value);
        }

        /// <summary>
        /// Enumerates all entities on each read. If the data source or its result is null, the
        /// lifted comparison of null with 0 is false, so the property reports no user material.
        /// </summary>
        public bool HaveUserMaterial =>
            LibraryDataSource
                ?.GetAllEntities()
                ?.Count(x => x.Source == Config.UserSourceName) > 0;

        /// <summary>
        /// Runs inside UIService.ExceptionBarrier and opens a manually sized 400x600 OK/Cancel
        /// dialog with the current preferences attached to the window. The content view model comes
        /// from the dialog window's own container, and the override names must match the
        /// constructor parameter names of MaterialLibrarySettingsViewModel.
        /// </summary>
        private void OpenSettingsExecuted()
        {
            UIService.ExceptionBarrier(() =>
            {
                UIService.DialogService.ShowDialog("Material Library Settings", null, DialogButtons.OKCancel, null, null,
                    wnd =>
                    {
                        wnd.Window.SizeToContent =  System.Windows.SizeToContent.Manual;
                        wnd.Window.Width = 400;
                        wnd.Window.Height = 600;
                        UIDimPreferences.SetDimPreferences(wnd.Window, Settings.DimPreferences);
                        var uiService = wnd.WindowContainer.Resolve<IUIService>();

                        wnd.Content = uiService.ViewModelFactory.Create<MaterialLibrarySettingsViewModel>(
                            new CtorParameterOverride("gridSettingsKey", GrigSettingsKey),
                            new CtorParameterOverride("typeId", SelectedTypeId));
                    });
            });
        }

        /// <summary>
        /// Always returns true, so the settings command is always enabled.
        /// </summary>
        private bool OpenSettingsCanExecute()
        {
            return true;
        }

        /// <summary>
        /// The dialog asks before creating or overwriting a file. The user library is exported only
        /// when the dialog process reports success.
        /// </summary>
        private void SaveLibraryCommandExecute()
        {
            var fileInfo = new FileSaveContext("Save Material Library Database...")
            {
                CreatePrompt = true,
                OverwritePrompt = true,
                ValidateNames = true,
                DefaultExt = MaterialLibraryDefaultExt,
                Filter = MaterialLibraryOpenSaveDialogFilter
            };
            var process = new FileSaveProcess(fileInfo, Container);
            process.Run();
            if (process.Context.Success)
            {
                MaterialLibraryComponent.ExportUserLibraryToFile(fileInfo.FileName);
            }
        }

        /// <summary>
        /// Save is enabled only while at least one entity comes from the user source.
        /// </summary>
        private bool CanSaveLibraryCommandExecute()
        {
            return HaveUserMaterial;
        }

        /// <summary>
        /// After a successful dialog, the import is skipped without any message if the name is
        /// empty, the extension is not .xml, or the component cannot import the file. Because of
        /// ToLower, a file named "lib.XML" passes the extension check.
        /// </summary>
        private void LoadLibraryCommandExecute()
        {
            var fileInfo = new FileOpenContext("Load Material Library Database...")
            {
                ValidateNames = true,
                CheckFileExists = true,
                CheckPathExists = true,
                Multiselect = false,
                DefaultExt = MaterialLibraryDefaultExt,
                Filter = MaterialLibraryOpenSaveDialogFilter
            };
            var process = new FileOpenProcess(fileInfo, Container);
            process.Run();
            if (process.Context.Success)
            {
                if (string.IsNullOrEmpty(fileInfo.FileName) ||
                    System.IO.Path.GetExtension(fileInfo.FileName)?.ToLower() != MaterialLibraryDefaultExtName ||
                    !MaterialLibraryComponent.CanImportLibraryFromFile(fileInfo.FileName))
                {
                    return;
                }

                MaterialLibraryComponent.ImportUserLibraryFromFile(fileInfo.FileName);
            }
        }

        /// <summary>
        /// This is the only action bound to SelectionUnitChangedCommand.
        /// </summary>
        private void SelectionUnitChangedExecute()
        {
            UpdateTemperatureUnitPreferences();
        }

        /// <summary>
        /// Uses the dialog filter format of pairs of display text and pattern separated by bars: an
        /// XML entry and an all-files entry.
        /// </summary>
        private const string MaterialLibraryOpenSaveDialogFilter =
            "Material Library Database (*.xml)|*.xml|All files (*.*)|*.*";

        /// <summary>
        /// Used as the dialog default extension, while the value on the next line is compared with
        /// Path.GetExtension, which returns the extension including its dot.
        /// </summary>
        private const string MaterialLibraryDefaultExt = "*.xml";
        private const string MaterialLibraryDefaultExtName = ".xml";

        /// <summary>
        /// Precision of the micrometre override in SetPrecisions.
        /// </summary>
        private const int MaxSiUnitPrecision = 2;
        /// <summary>
        /// Precision of the inch override in SetPrecisions.
        /// </summary>
        private const int MaxImperialUnitPrecision = 6;
    }
}
