/*
 * Previews a simulation model file as a WPF view. UpdateView reads an INI-formatted sim model,
 * possibly one found next to another file, into bound properties for description, model name,
 * model file, a native-text preview and a parameter list. The native text comes from a
 * GetModelFileText export of SimSupport.dll, bound once in the constructor. An internal option
 * decides whether the description may be edited. When it may, setting Description reopens the sim
 * model through the client as a document, writes the new description into it and saves it via a
 * workspace manager command. SwitchTabCommand and SetParameters switch between details and
 * parameters.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using DXP;
using EDP;
using IniParser;
using IniParser.Model;
using Plugins.RevisionAspects.Previews.Wpf.Classes;
using VaultExplorer.Common.EventArguments;
using VaultExplorer.Common.Interfaces;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.RevisionAspects.Classes;
using VaultExplorer.Common.Utils;
using VaultExplorer.Common.Wpf.ViewModels;

namespace Plugins.RevisionAspects.Previews.Wpf
{
    public class SimModelSimplePreviewModel : RevisionAspectViewModelBase, IWpfPreview, IView
    {
        /// <summary>
        /// Signature of the native GetModelFileText export; both strings cross as BSTRs, and the
        /// model text comes back through the out parameter.
        /// </summary>
        private delegate void GetModelFileTextDelegate(
            [MarshalAs(UnmanagedType.BStr)] string fileName,
            [MarshalAs(UnmanagedType.BStr)] out string modelFileText);

        /// <summary>
        /// Extension of sim model files, looked up from a content type GUID; PopulateModelDetails
        /// compares file extensions with it ignoring case, and SimModelFilter prefixes it with an
        /// asterisk for directory searches.
        /// </summary>
        private static readonly string SimModelExtension = ExternalDropHelper.GetDocExtByContentTypeGUID("CB8A2ED6-E317-11DF-B822-12313F0024A2");
        private static readonly string SimModelFilter = $"*{SimModelExtension}";
        /// <summary>
        /// Parameter names left out of ParametersList, matched ignoring case.
        /// </summary>
        private static readonly string[] IgnoredParameters =
        {
            "Kind", "SubKind", "Netlist", "Spice Prefix", "Excluded Parts", "Syntax", "SimulationCacheLocation", "Source"
        };

        /// <summary>
        /// Bound in InitImportFunction; while null, GetModelFileText returns null and the preview
        /// falls back to the not-available message.
        /// </summary>
        private GetModelFileTextDelegate getModelFileTextMethod;
        private string description;
        private string modelFilename;
        private string modelName;
        private string modelPreview;
        private string fileContent;
        private bool isNewSimModelDialogEnabled;
        /// <summary>
        /// Set while properties are filled from code, so the Description setter does not write the
        /// value back into the document.
        /// </summary>
        private bool suppressDescription;
        private string documentPath;
        private bool areParametersVisible;
        private object viewContent;
        private bool isDescriptionReadOnly;

        private string GetModelFileText(string fileName)
        {
            if (getModelFileTextMethod == null)
            {
                return null;
            }
            getModelFileTextMethod(fileName, out var modelText);
            return modelText;
        }

        public ObservableItemsCollection<AspectParameter> ParametersList { get; } = new ObservableItemsCollection<AspectParameter>();

        public SimModelSimplePreviewModel()
        {
            SwitchTabCommand = new SimpleCommand(() =>
            {
                AreParametersVisible = !AreParametersVisible;
            });
            InitImportFunction();
            InitOptionFlag();
        }

        private void InitImportFunction()
        {
            var handle = WindowsAPI.LoadLibrary(Path.Combine(IClientHelper.GetClientAPI(GlobalVars.Client).SpecialFolder_MelnotroSystem(), "SimSupport.dll"));
            getModelFileTextMethod = (GetModelFileTextDelegate) WindowsAPI.GetFunctionAddress(handle, "GetModelFileText", typeof(GetModelFileTextDelegate));
        }

        private void InitOptionFlag()
        {
            var internalOptions = IClientHelper.GetInternalOptions(GlobalVars.Client);
            // The option counts as enabled only if it exists and reads true; a missing option
            // leaves editing off.
            isNewSimModelDialogEnabled = internalOptions.OptionExists("Simulation.NewSimModelDialogForServerComponent") && internalOptions.ReadBoolean("Simulation.NewSimModelDialogForServerComponent");
        }

        public string ModelName
        {
            get { return modelName; }
            set { Set(ref modelName, value); }
        }

        public string ModelFilename
        {
            get { return modelFilename; }
            // Also notifies ModelFilenameWithoutPath and ModelHasPath, which are computed from
            // this field.
            set { SetAndNotifyChangedProperties(ref modelFilename, value, "ModelFilename", "ModelFilenameWithoutPath", "ModelHasPath"); }
        }

        /// <summary>
        /// Keeps only the file name part, for example "models\amp.ckt" gives "amp.ckt"; a blank
        /// filename gives an empty string.
        /// </summary>
        public string ModelFilenameWithoutPath => string.IsNullOrWhiteSpace(modelFilename) ? string.Empty : Path.GetFileName(modelFilename);

        /// <summary>
        /// True whenever the filename is not blank, whether or not it contains a directory.
        /// </summary>
        public bool ModelHasPath => !string.IsNullOrWhiteSpace(modelFilename);

        public string Description
        {
            get { return description; }
            // After storing the value, OnSetDescription decides whether to write it into the sim
            // model document.
            set { SetAndRun(ref description, value, OnSetDescription); }
        }

        public string ModelPreview
        {
            get { return modelPreview; }
            set { Set(ref modelPreview, value); }
        }

        public bool ShowFileContent => !string.IsNullOrWhiteSpace(FileContent);

        public string FileContent
        {
            get { return fileContent; }
            set { SetAndNotifyChangedProperties(ref fileContent, value, "FileContent", "ShowFileContent"); }
        }

        public bool AreParametersVisible
        {
            get { return areParametersVisible; }
            set { SetAndNotifyChangedProperties(ref areParametersVisible, value, "AreParametersVisible", "ActiveTabLabel"); }
        }

        /// <summary>
        /// Names the tab the command switches to: while parameters are visible it offers the
        /// details view, otherwise the parameters view.
        /// </summary>
        public string ActiveTabLabel => areParametersVisible ? Properties.Resources.Text_ViewDetails : Properties.Resources.Text_ViewParameters;

        public ICommand SwitchTabCommand { get; }

        public object ViewContent
        {
            get { return viewContent; }
            set { Set(ref viewContent, value); }
        }

        public bool IsDescriptionReadOnly
        {
            get { return isDescriptionReadOnly; }
            set { Set(ref isDescriptionReadOnly, value); }
        }

        public PreviewType Type => PreviewType.Wpf;

        /// <summary>
        /// The view model is its own WPF view, and GetControl returns null because there is no
        /// Windows Forms control.
        /// </summary>
        public IView GetView() => this;

        public void UpdateView(string modelPath, string componentName = "")
        {
            // A missing file leaves the current details untouched rather than clearing them.
            if (File.Exists(modelPath))
            {
                PopulateModelDetails(modelPath);
            }
        }

        public System.Windows.Forms.UserControl GetControl() => null;

        public void ClearView()
        {
            ClearModelDetails();
        }

        /// <summary>
        /// Looks for the flag anywhere in the string, ignoring case. If both values appear, True
        /// wins because it is checked first, and a string with neither leaves the tab unchanged;
        /// "X=1|showsimparameters=false" shows the details.
        /// </summary>
        public void SetParameters(string args)
        {
            if (args == null)
            {
                return;
            }

            if (args.IndexOf("ShowSimParameters=True", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                AreParametersVisible = true;
            }
            else if (args.IndexOf("ShowSimParameters=False", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                AreParametersVisible = false;
            }
        }

        protected string ErrorText { get; set; }

        protected virtual void ClearModelDetails()
        {
            // Description is cleared with suppressDescription set, so clearing is not written
            // back; the description ends read-only until PopulateModelDetails decides otherwise.
            suppressDescription = true;
            Description = string.Empty;
            suppressDescription = false;
            ModelName = string.Empty;
            ModelFilename = string.Empty;
            ModelPreview = string.Empty;
            FileContent = string.Empty;
            ParametersList.Clear();
            IsDescriptionReadOnly = true;
        }

        protected virtual void PopulateModelDetails(string filePath)
        {
            ClearModelDetails();

            // A file that is not a sim model is shown as raw text, and the first sim model file in
            // the same directory, in the order Directory.GetFiles returns, is parsed instead;
            // without one only FileContent is shown.
            if (!string.Equals(Path.GetExtension(filePath), SimModelExtension, StringComparison.InvariantCultureIgnoreCase))
            {
                FileContent = File.ReadAllText(filePath);
                var directoryPath = Path.GetDirectoryName(filePath);
                if (string.IsNullOrWhiteSpace(directoryPath))
                {
                    return;
                }
                filePath = Directory.GetFiles(directoryPath, SimModelFilter).FirstOrDefault();
                if (string.IsNullOrEmpty(filePath))
                {
                    return;
                }
            }

            var parser = new FileIniDataParser();
            IniData data;
            try
            {
                data = parser.ReadFile(filePath);
                // documentPath records the parsed file so OnSetDescription can reopen it; a read
                // failure empties it, logs and stops with the details cleared.
                documentPath = filePath;
            }
            catch (Exception ex)
            {
                documentPath = string.Empty;
                Logger.Fatal(ex, "Cannot read SIM model: " + filePath);
                return;
            }

            var directory = Path.GetDirectoryName(filePath) ?? string.Empty;

            var implementationSection = data.Sections["Implementation"];
            if (implementationSection != null)
            {
                // Loading the description from the file must not trigger a write back, hence the
                // suppression around it.
                suppressDescription = true;
                Description = implementationSection.GetKeyData("Description")?.Value ?? string.Empty;
                suppressDescription = false;
                ModelName = implementationSection.GetKeyData("ModelName")?.Value ?? string.Empty;
                var modelFilename = implementationSection.GetKeyData("ModelFilename")?.Value ?? string.Empty;
                // A relative model filename is resolved against the sim model's directory, so
                // "amp.lib" in a sim model stored in "models" becomes "models\amp.lib".
                ModelFilename = FileHelper.IsPathRelative(modelFilename) ? Path.Combine(directory, modelFilename) : modelFilename;
                // Null from the native call, including when the export was not bound, becomes the
                // not-available message.
                ModelPreview = GetModelFileText(ModelFilename) ?? Properties.Resources.Message_ModelPreviewNotAvailable;
            }

            // Sections are read as Parameter0, Parameter1 and so on until the first missing index,
            // so with Parameter0 and Parameter2 only Parameter0 is read.
            for (var i = 0; ; i++)
            {
                var section = data.Sections["Parameter" + i];
                if (section == null)
                {
                    break;
                }

                var parameterName = section.GetKeyData("Name").Value;
                // Empty and ignored names are skipped, but the loop still moves on to the next
                // index.
                if (!string.IsNullOrEmpty(parameterName) && !IgnoredParameters.Contains(parameterName, StringComparer.OrdinalIgnoreCase))
                {
                    var parameterValue = section.GetKeyData("Value").Value;
                    ParametersList.Add(new AspectParameter(parameterName, parameterValue));
                }
            }

            // With the option on, the description becomes editable only when the vault cache base
            // path is known and the file path does not start with it; files under the cache, or
            // with no known cache, stay read-only. With the option off it stays read-only from
            // ClearModelDetails.
            if (isNewSimModelDialogEnabled)
            {
                var cachePath = EDP.Utils.GetEDMS_VaultFileCache()?.GetCacheBasePath();
                var filePathInCache = !string.IsNullOrEmpty(cachePath) && !filePath.StartsWith(cachePath, StringComparison.OrdinalIgnoreCase);
                IsDescriptionReadOnly = !filePathInCache;
            }
        }

        /// <summary>
        /// Writes a user-edited description back, and does nothing while loading or when read-only.
        /// The sim model at documentPath is opened through the client. The description is set on
        /// its sim model file when the document is a sim model implementation document, and the
        /// document is saved in either case.
        /// </summary>
        private void OnSetDescription()
        {
            if (suppressDescription || IsDescriptionReadOnly)
            {
                return;
            }

            var document = IClientHelper.OpenNewDocument(GlobalVars.Client, "SimModel", documentPath, documentPath, true);
            if (document is Rt_AdvSim.ISimModelImplementationDocument simModelImplementationDocument)
            {
                SCH.ISimModelImplementationDocumentHelper.GetSimModelFile(simModelImplementationDocument)?.SetDescription(Description);
            }

            SaveDocument(document);
        }

        /// <summary>
        /// Asks the workspace manager to save the document by file name, in standard mode, against
        /// the client's current view.
        /// </summary>
        private void SaveDocument(IServerDocument document)
        {
            DXP.Utils.MessageRouterSendCommandToModule("WorkspaceManager:SaveObject",
                                                       $"ObjectKind=DocumentList|SaveMode=Standard|Document1={document.GetFileName()}",
                                                       GlobalVars.Client?.GetCurrentView());
        }
    }
}
