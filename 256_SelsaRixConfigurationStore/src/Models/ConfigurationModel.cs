/*
 * Holds the settings shared by every CAD integration and is read and written with XmlSerializer
 * under the root element BoMImportConfiguration. Every subclass reuses that root, so a file does
 * not record which model wrote it and the reader picks the type. Most properties raise
 * PropertyChanged through NotifyPropertyChanged on every set, so a bound settings view refreshes;
 * the plain auto-properties do not. The class attributes give a visibility flag for each settings
 * control, and each subclass adds its own flags for some of the same controls. Clone returns a
 * shallow copy that keeps the runtime subclass.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using SelsaRix.ConfigurationStore.Enums;
using SelsaRix.ConfigurationStore.Models;

namespace SelsaRix.ConfigurationStore.Models
{
    // Five controls are marked visible here: BOMtype, SendImages,
    // GeneratePartNumberForAssyStructure, RecurseIntoAllSubAssemblies and CreateNewPartNumbers.
    // SendDXFDrawingToCloud, SendStepModelToCloud and SendSTLModelToCloud have no entry on this
    // class. IsNullable = false means the root is not written as a nil element.
    [XmlRoot("BoMImportConfiguration", IsNullable = false)]
    [ConfigurationControlVisibility(ConfigurationControls.BOMtype, true)]
    [ConfigurationControlVisibility(ConfigurationControls.SendImages, true)]
    [ConfigurationControlVisibility(ConfigurationControls.CloudConfiguration, false)]
    [ConfigurationControlVisibility(ConfigurationControls.BOMTemplate, false)]
    [ConfigurationControlVisibility(ConfigurationControls.SendDrawingToCloud, false)]
    [ConfigurationControlVisibility(ConfigurationControls.Viewer3D, false)]
    [ConfigurationControlVisibility(ConfigurationControls.DefaultCatalog, false)]
    [ConfigurationControlVisibility(ConfigurationControls.GroupAllConfigurations, false)]
    [ConfigurationControlVisibility(ConfigurationControls.IncludeWeldment, false)]
    [ConfigurationControlVisibility(ConfigurationControls.SavePartOption, false)]
    [ConfigurationControlVisibility(ConfigurationControls.UseCategories, false)]
    [ConfigurationControlVisibility(ConfigurationControls.UseDefaultCatalogMapping, false)]
    [ConfigurationControlVisibility(ConfigurationControls.ViewsGeneration, false)]
    [ConfigurationControlVisibility(ConfigurationControls.PartNumberSelector, false)]
    [ConfigurationControlVisibility(ConfigurationControls.IncluceImportExportButtons, false)]
    [ConfigurationControlVisibility(ConfigurationControls.GeneratePartNumberForAssyStructure, true)]
    [ConfigurationControlVisibility(ConfigurationControls.RecurseIntoAllSubAssemblies, true)]
    [ConfigurationControlVisibility(ConfigurationControls.CreateNewPartNumbers, true)]
    [ConfigurationControlVisibility(ConfigurationControls.UpdatePropertiesEnabled, false)]
    [ConfigurationControlVisibility(ConfigurationControls.SendDrwDrawings, false)]
    [ConfigurationControlVisibility(ConfigurationControls.AllowStepAssembliesExport, false)]
    [ConfigurationControlVisibility(ConfigurationControls.FlattenSheetmetalPartsOnExport, false)]
    [ConfigurationControlVisibility(ConfigurationControls.BomOrdering, false)]
    [ConfigurationControlVisibility(ConfigurationControls.EnableCrossHighlighting, false)]
    [ConfigurationControlVisibility(ConfigurationControls.WeldmentLength, false)]
    [ConfigurationControlVisibility(ConfigurationControls.SendBomItemNumber, false)]
    public class ConfigurationModel : ICloneable, INotifyPropertyChanged
    {
        // The backing fields hold the defaults that a new instance keeps, and so does any setting
        // absent from a loaded file. XmlSerializer builds the object with the parameterless
        // constructor and assigns only the elements it finds.
        private bool allowPropertyCreationIfNotExist;
        private string urlApi;
        private string userLogin;
        private string userPassword;
        // Defaults to MultiLevelBOM, one of the three EBOMType members that are not marked hidden.
        private EBOMType bomType = EBOMType.MultiLevelBOM;
        private int logLevel = 1;
        private int debugMode;
        private bool enableBomOrdering;
        // Left at the enum default, ECloudType.Undefined (value 0).
        private ECloudType cloudType;
        private bool cloudSettingsEnabled;
        private string selectedCatalog;
        private string cloudConfiguration;
        private bool cloudSendCadFiles;
        private bool cloudSendDrawingFiles;
        private bool cloudSendDXFDrawingFiles;
        private bool cloudSendDRWDrawingFiles;
        private bool cloudSendIdwDrawingFiles;
        private bool cloudSendDxfCadFiles;
        private bool cloudSendStepModelFiles;
        private bool cloudSendStepPartFiles;
        private bool cloudSendDwgDrawingFile;
        private bool sendBOMItemNumber;
        private bool cloudSendStepAssemblyFiles;
        private bool cloudSendStlPartFiles;
        private bool cloudSendStlAssembliesFiles;
        private bool cloudSendParasolidFiles;
        private bool cloudSendSTLModelFiles;
        private bool cloudSend3DViews;
        // Defaults to EPDFGenerationType.None, the hidden first member.
        private EPDFGenerationType cloudPDFType;

        // Raised by NotifyPropertyChanged with the setter's property name. No event fires for
        // auto-properties such as SSOSignIn, SsoUrl, CloudExportOptionSelected, PartNumberProperty
        // or the template lists.
        public event PropertyChangedEventHandler PropertyChanged;
        public bool SSOSignIn { get; set; }

        public string SsoUrl { get; set; }
        // Like every notifying setter here, this one stores the value and raises PropertyChanged
        // without comparing old and new values, so assigning the same value still notifies
        // listeners.
        public bool AllowPropertyCreationIfNotExist
        {
            get => allowPropertyCreationIfNotExist;
            set
            {
                allowPropertyCreationIfNotExist = value;
                NotifyPropertyChanged();
            }
        }
        public string UrlApi
        {
            get => urlApi;
            set
            {
                urlApi = value;
                NotifyPropertyChanged();
            }
        }

        public string UserLogin
        {
            get => userLogin;
            set
            {
                userLogin = value;
                NotifyPropertyChanged();
            }
        }

        public string UserPassword
        {
            get => userPassword;
            set
            {
                userPassword = value;
                NotifyPropertyChanged();
            }
        }
        // The XML element takes the property name, BOMtype, not the field name. Renaming a
        // serialized property makes values saved under the old name load as defaults.
        public EBOMType BOMtype
        {
            get => bomType;
            set
            {
                bomType = value;
                NotifyPropertyChanged();
            }
        }

        // Starts at 1 and takes any int as given, with no range check; DebugMode likewise starts
        // at 0 and is unchecked.
        public int LogLevel
        {
            get => logLevel;
            set
            {
                logLevel = value;
                NotifyPropertyChanged();
            }
        }

        public int DebugMode
        {
            get => debugMode;
            set
            {
                debugMode = value;
                NotifyPropertyChanged();
            }
        }

        public bool EnableBomOrdering
        {
            get => enableBomOrdering;
            set
            {
                enableBomOrdering = value;
                NotifyPropertyChanged();
            }
        }

        public ECloudType CloudType
        {
            get => cloudType;
            set
            {
                cloudType = value;
                NotifyPropertyChanged();
            }
        }

        public bool CloudSettingsEnabled
        {
            get => cloudSettingsEnabled;
            set
            {
                cloudSettingsEnabled = value;
                NotifyPropertyChanged();
            }
        }

        public string SelectedCatalog
        {
            get => selectedCatalog;
            set
            {
                selectedCatalog = value;
                NotifyPropertyChanged();
            }
        }

        public string CloudConfiguration
        {
            get => cloudConfiguration;
            set
            {
                cloudConfiguration = value;
                NotifyPropertyChanged();
            }
        }

        public bool CloudSendCadFiles
        {
            get => cloudSendCadFiles;
            set
            {
                cloudSendCadFiles = value;
                NotifyPropertyChanged();
            }
        }

        public bool CloudSendDrawingFiles
        {
            get => cloudSendDrawingFiles;
            set
            {
                cloudSendDrawingFiles = value;
                NotifyPropertyChanged();
            }
        }
        public bool CloudSendDXFDrawingFiles
        {
            get => cloudSendDXFDrawingFiles;
            set
            {
                cloudSendDXFDrawingFiles = value;
                NotifyPropertyChanged();
            }
        }
        public bool CloudSendDRWDrawingFiles
        {
            get => cloudSendDRWDrawingFiles;
            set
            {
                cloudSendDRWDrawingFiles = value;
                NotifyPropertyChanged();
            }
        }
        public bool CloudSendIDWDrawingFiles
        {
            get => cloudSendIdwDrawingFiles;
            set
            {
                cloudSendIdwDrawingFiles = value;
                NotifyPropertyChanged();
            }
        }
        public bool CloudSendDxfCadFiles
        {
            get => cloudSendDxfCadFiles;
            set
            {
                cloudSendDxfCadFiles = value;
                NotifyPropertyChanged();
            }
        }

        public bool CloudSendStepModelFiles
        {
            get => cloudSendStepModelFiles;
            set
            {
                cloudSendStepModelFiles = value;
                NotifyPropertyChanged();
            }
        }

        public bool CloudSendStepPartFiles
        {
            get => cloudSendStepPartFiles;
            set
            {
                cloudSendStepPartFiles = value;
                NotifyPropertyChanged();
            }
        }

        public bool CloudSendDwgDrawingFile
        {
            get => cloudSendDwgDrawingFile;
            set
            {
                cloudSendDwgDrawingFile = value;
                NotifyPropertyChanged();
            }
        }
        public bool SendBOMItemNumber
        {
            get => sendBOMItemNumber;
            set
            {
                sendBOMItemNumber = value;
                NotifyPropertyChanged();
            }
        }

        public bool CloudSendStepAssemblyFiles
        {
            get => cloudSendStepAssemblyFiles;
            set
            {
                cloudSendStepAssemblyFiles = value;
                NotifyPropertyChanged();
            }
        }

        public bool CloudSendStlPartFiles
        {
            get => cloudSendStlPartFiles;
            set
            {
                cloudSendStlPartFiles = value;
                NotifyPropertyChanged();
            }
        }

        public bool CloudSendStlAssembliesFiles
        {
            get => cloudSendStlAssembliesFiles;
            set
            {
                cloudSendStlAssembliesFiles = value;
                NotifyPropertyChanged();
            }
        }

        public bool CloudSendParasolidFiles
        {
            get => cloudSendParasolidFiles;
            set
            {
                cloudSendParasolidFiles = value;
                NotifyPropertyChanged();
            }
        }

        public bool CloudSendSTLModelFiles
        {
            get => cloudSendSTLModelFiles;
            set
            {
                cloudSendSTLModelFiles = value;
                NotifyPropertyChanged();
            }
        }

        public bool CloudSend3DViews
        {
            get => cloudSend3DViews;
            set
            {
                cloudSend3DViews = value;
                NotifyPropertyChanged();
            }
        }

        // Auto-property, so setting it raises no PropertyChanged, unlike its neighbours.
        public bool CloudExportOptionSelected { get; set; }

        public EPDFGenerationType CloudPDFType
        {
            get => cloudPDFType;
            set
            {
                cloudPDFType = value;
                NotifyPropertyChanged();
            }
        }
        private bool _groupAllConfigurations;
        public bool GroupAllConfigurations
        {
            get => _groupAllConfigurations;
            set
            {
                _groupAllConfigurations = value;
                NotifyPropertyChanged();
            }
        }

        private bool _includeWeldment;
        public bool IncludeWeldment
        {
            get => _includeWeldment;
            set
            {
                _includeWeldment = value;
                NotifyPropertyChanged();
            }
        }

        // Holds text, not the PartNumberStorage enum. Inside this class and its subclasses, the
        // simple name PartNumberStorage in an expression refers to this string property, so enum
        // members need the Enums.PartNumberStorage qualifier there.
        private string _pnStorage;
        public string PartNumberStorage
        {
            get => _pnStorage;
            set
            {
                _pnStorage = value;
                NotifyPropertyChanged();
            }
        }

        private string _categoeyProperty;
        public string CategoryProperty
        {
            get => _categoeyProperty;
            set
            {
                _categoeyProperty = value;
                NotifyPropertyChanged();
            }
        }

        private bool _useCategories;
        public bool UseCategories
        {
            get => _useCategories;
            set
            {
                _useCategories = value;
                NotifyPropertyChanged();
            }
        }

        // Starts true, so a file with no UseDefaultCatalogMapping element loads as true. The same
        // holds for ViewsGeneration and SendThumbnails below.
        private bool _useDefaultCatalogMapping = true;
        public bool UseDefaultCatalogMapping
        {
            get => _useDefaultCatalogMapping;
            set
            {
                _useDefaultCatalogMapping = value;
                NotifyPropertyChanged();
            }
        }

        private bool _viewsGeneration = true;
        public bool ViewsGeneration
        {
            get => _viewsGeneration;
            set
            {
                _viewsGeneration = value;
                NotifyPropertyChanged();
            }
        }

        private bool _sendThumbnails = true;
        public bool SendThumbnails
        {
            get => _sendThumbnails;
            set
            {
                _sendThumbnails = value;
                NotifyPropertyChanged();
            }
        }

        private string _serviceUserName;
        public string ServiceUserName
        {
            get => _serviceUserName;
            set
            {
                _serviceUserName = value;
                NotifyPropertyChanged();
            }
        }

        // The property and its type share the name StepType, which C# allows, and StepType.AP214
        // written here still resolves to the enum member.
        private StepType _stepType;

        public StepType StepType
        {
            get => _stepType;
            set
            {
                _stepType = value;
                NotifyPropertyChanged();
            }
        }

        private bool _allowFeatureManagerSelection;

        public bool AllowFeatureManagerSelection
        {
            get => _allowFeatureManagerSelection;
            set
            {
                _allowFeatureManagerSelection = value;
                NotifyPropertyChanged();
            }
        }

        private bool _allowBrowserSelection;
        public bool AllowBrowserSelection
        {
            get => _allowBrowserSelection;
            set
            {
                _allowBrowserSelection = value;
                NotifyPropertyChanged();
            }
        }

        private bool _sendCadRevision;
        public bool SendCadRevision { 
            get => _sendCadRevision;
            set
            {
                _sendCadRevision = value;
                NotifyPropertyChanged();
            }
        }

        // Read-only and excluded from XML. Subclasses override it to supply their own default
        // text, which matches the starting value of PartNumberProperty, as
        // ConfigurationModelMelnotro does.
        [XmlIgnore] 
        public virtual string PartNumberDefault { get { return "Part Number"; } }
        // Virtual auto-property that is serialized and settable. A subclass that overrides it with
        // its own initializer changes the starting value a new instance reports.
        public virtual string PartNumberProperty { get; set; } = "Part Number";

        // Null until assigned or loaded, as are Templates and PropertiesTemplate. XmlSerializer
        // writes the inner lists as nested elements.
        public List<List<string>> PropertyCatalogMapping { get; set; }

        // Starts as an empty list rather than null, so callers can iterate it on a new instance
        // without a check.
        public List<SemanticTemplate> SemanticTemplates { get; set; } = new List<SemanticTemplate>();
        // Public fields, which XmlSerializer writes like the properties but with no change
        // notification. Both start null.
        public NameValuePair<string> SelsaRixCatalog;
        public NameValuePair<string> SelsaRixTemplate;

        // XmlSerializer needs a public parameterless constructor. The field initializers above run
        // before any loaded values are assigned.
        public ConfigurationModel()
        {
        }

        // BomTemplate and CatalogTemplate carry the same alternative name, ActiveTemplate.
        [XmlAlternativeName("ActiveTemplate")]
        public string BomTemplate { get; set; }
        [XmlAlternativeName("ActiveTemplate")]
        public string CatalogTemplate { get; set; }

        public List<BOMTemplate> Templates { get; set; }
        public string PropertyTemplate { get; set; }
        public List<BOMTemplate> PropertiesTemplate { get; set; }

        // MemberwiseClone copies fields only. The clone keeps the runtime subclass but shares with
        // the original the lists, the SelsaRix name-value fields and the current PropertyChanged
        // handlers. Handlers already subscribed to the original therefore also hear the clone's
        // changes, and editing a shared list shows in both objects.
        public object Clone()
        {
            return MemberwiseClone();
        }

        // Protected so that subclass setters can notify too. CallerMemberName fills in the calling
        // property's name, so setting BOMtype raises the event with "BOMtype". With no
        // subscribers, the null-conditional call does nothing.
        protected void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
