/*
 * Keeps a bindable list of pad and via templates in step with the native pad/via library of the
 * current document, and lets the user add, delete and focus templates. Native templates are
 * matched to Template objects by object address. FillTemplateList rebuilds the list, while
 * UpdateTemplatesData merges changes in place; the merge runs on full updates and on certain view
 * and document notifications. Focus changes and additions are gated by CanSave, which rejects a
 * focused template whose name is empty or duplicated. The suppressFocusChangeCondition flag
 * switches that check off while the code itself moves focus or removes items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Classes.Wpf;
using Melnotro.PVLIB.DocumentViews.Models;
using DXP;
using PCBInterfaces;
using PCBViewNotificationsInterface;
using RT_ClientServerInterface;
using RT_PCB;
using MessageBox = Melnotro.Controls.Wpf.MessageBox;

namespace Melnotro.PVLIB.DocumentViews.ViewModels
{
    public class PadViaLibraryPanelViewModel : Melnotro.Controls.Wpf.NotifyPropertyChangedBase, IServerViewNotificationHandler, IPadViaLibraryNavigatorPanelView, IDisposable
    {
        private readonly ServerDocumentReference documentReference;
        /// <summary>
        /// Creates native templates of a given type in AddTemplate; it can arrive null from the
        /// entry point, and Dispose sets it to null.
        /// </summary>
        private       IPCB_PadViaLibraryManager libraryManager;

        private IPCB_PadViaLibrary padViaLibrary;

        private MeasureUnit selectedMeasureUnit;
        private Template    focusedTemplate;

        /// <summary>
        /// Raised at the end of every UpdateTemplatesData; the panel handles it by refreshing its
        /// grid.
        /// </summary>
        public event EventHandler<EventArgs> TemplatesChanged;

        public Template FocusedTemplate
        {
            get => focusedTemplate;
            // Assigning the same object does nothing. Otherwise the change is accepted only if the
            // template being left passes CanSave, which shows a warning when it fails. An accepted
            // focus becomes the document's current template. The setter raises no PropertyChanged
            // itself.
            set
            {
                if (focusedTemplate == value)
                {
                    return;
                }

                if (CanSave(focusedTemplate))
                {
                    focusedTemplate = value;
                    SetCurrentTemplate(focusedTemplate);
                }
                else
                {
                    // On refusal the focus stays put and the selection is reset to just the old
                    // template; the flag makes CanSave return true for any FocusedTemplate
                    // assignment made during this reset.
                    try
                    {
                        suppressFocusChangeCondition = true;
                        SelectedTemplates.Clear();
                        
                        if (!SelectedTemplates.Any() && focusedTemplate != null)
                        {
                            SelectedTemplates.Add(focusedTemplate);
                        }
                    }
                    finally
                    {
                        suppressFocusChangeCondition = false;
                    }
                }
            }
        }
        
        public ObservableItemsCollection<Template> Templates { get; set; }
        public ObservableCollection<Template> SelectedTemplates { get; set; }
        public ObservableCollection<MeasureUnit> MeasureUnits { get; set; }

        public MeasureUnit SelectedMeasureUnit
        {
            get => selectedMeasureUnit;
            // Each assignment writes the unit to the document's display units when a document is
            // present.
            set
            {
                selectedMeasureUnit = value;
                Document?.SetState_DisplayUnits(selectedMeasureUnit.UnitType);
            }
        }

        public ICommand AddPadTemplateCommand { get; private set; }
        public ICommand AddViaTemplateCommand { get; private set; }
        public ICommand DeleteTemplateCommand { get; private set; }
        public ICommand FillTemplateListCommand { get; private set; }

        /// <summary>
        /// Fetched from the document once and then kept; while Document is null the result stays
        /// null and the fetch is retried on the next read.
        /// </summary>
        private IPCB_PadViaLibrary PadViaLibrary
        {
            get
            {
                if (padViaLibrary == null)
                {
                    padViaLibrary = Document?.GetState_PadViaLibrary();
                }

                return padViaLibrary;
            }
        }

        public PadViaLibraryPanelViewModel(ServerDocumentReference documentReference,
                                           IPCB_PadViaLibraryManager libraryManager)
        {
            this.documentReference = documentReference;
            this.libraryManager = libraryManager;

            Templates = new ObservableItemsCollection<Template>();
            SelectedTemplates = new ObservableCollection<Template>();

            InitMeasureUnits();
            InitCommands();
        }

        /// <summary>
        /// Cast on every read, so it is null when the referenced document is not a pad/via library
        /// document.
        /// </summary>
        private IPadViaLibraryDocument Document =>
            documentReference.Document as IPadViaLibraryDocument;

        public void ReceiveNotification(INotification notification)
        {
            // The two checks are independent, so a notification implementing both interfaces is
            // handled by both paths.
            if (notification is IViewNotification_NoParameter)
            {
                ProcessNotificationNoParameter(notification as IViewNotification_NoParameter);
            }
            
            if (notification is IDocumentNotification)
            {
                ProcessDocumentNotification(notification as IDocumentNotification);
            }
        }

        private void ProcessNotificationNoParameter(IViewNotification_NoParameter notification)
        {
            var code = notification.GetCode();

            // Only codes 4 and 42 trigger a merge; 42 is also the code SetDocumentModified
            // broadcasts.
            if (code == 4 || 
                code == 42)
            {
                UpdateTemplatesData();
            }
        }
        
        private void ProcessDocumentNotification(IDocumentNotification notification)
        {
            var doc = notification.GetServerDocument() as IPadViaLibraryDocument;
            // Notifications about other documents are ignored, using an exact, case-sensitive file
            // name comparison.
            if (doc == null || !string.Equals(Document.GetFileName(), doc.GetFileName()))
                return;
            
            if (notification.GetCode() == 11)
            {
                UpdateTemplatesData();
            }
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public bool CanSave()
        {
            // Passing null makes CanSave check the focused template, and it may show its warning.
            return CanSave(null);
        }

        public void NavigateFirst()
        {
            // Goes through the FocusedTemplate setter, so a failing current template blocks the
            // move; an empty list yields null.
            FocusedTemplate = Templates.FirstOrDefault();
        }

        public void Notify_FullUpdate()
        {
            UpdateTemplatesData();
        }

        private void InitMeasureUnits()
        {
            MeasureUnits = new ObservableCollection<MeasureUnit>();

            // Creates one MeasureUnit per value of TUnit, so the list follows the enum.
            var units = Enum.GetValues(typeof(RT_PCB.TUnit)).Cast<TUnit>()
                            .Select(unitType => new MeasureUnit(unitType));

            foreach (var unit in units)
            {
                MeasureUnits.Add(unit);
            }

            UpdateDisplayUnits();
        }

        private void UpdateDisplayUnits()
        {
            if (Document == null)
            {
                return;
            }

            var currentType = Document.GetState_DisplayUnits();
            SelectedMeasureUnit = MeasureUnits.FirstOrDefault(m => m.UnitType == currentType);
            // Raised explicitly because the SelectedMeasureUnit setter raises nothing.
            OnPropertyChanged("SelectedMeasureUnit");
        }

        /// <summary>
        /// Rebuilds Templates from scratch in native index order, copying name, description, type
        /// and address from each native template.
        /// </summary>
        private void FillTemplateList()
        {
            var count = PadViaLibrary.GetState_Count();
            Templates.Clear();

            for (var i = 0; i < count; i++)
            {
                var nativeTemplate = PadViaLibrary.GetState_Template(i);
                var template = new Template()
                {
                    Name = nativeTemplate.GetState_TemplateName(),
                    Description = nativeTemplate.GetState_TemplateDescription(),
                    TemplateType = nativeTemplate.GetState_ObjectID(),
                    NativeObjectAddress = nativeTemplate.I_ObjectAddress(),
                };
                
                Templates.Add(template);
            }

            // On the first fill nothing is focused, so CanSave passes and the first template
            // becomes focused, current in the document and selected. For example, a library of 3
            // templates focuses index 0.
            if (FocusedTemplate == null && Templates.Any())
            {
                FocusedTemplate = Templates.First();
                SelectedTemplates.Add(FocusedTemplate);
            }
        }

        /// <summary>
        /// Merges rather than rebuilds, so Template objects and the focus survive. Each native
        /// template is looked up by address: new ones are appended and known ones get a fresh name,
        /// description and type. Templates whose native object is gone stay; DeleteTemplate removes
        /// those itself.
        /// </summary>
        private void UpdateTemplatesData()
        {
            UpdateDisplayUnits();
            
            var count = PadViaLibrary.GetState_Count();
            for (var i = 0; i < count; i++)
            {
                var nativeTemplate = PadViaLibrary.GetState_Template(i);
                var existedTemplate = Templates.FirstOrDefault(t => t.NativeObjectAddress == nativeTemplate.I_ObjectAddress());
                if (nativeTemplate != null)
                {
                    if (existedTemplate == null)
                    {
                        existedTemplate = new Template()
                        {
                            Name = nativeTemplate.GetState_TemplateName(),
                            Description = nativeTemplate.GetState_TemplateDescription(),
                            TemplateType = nativeTemplate.GetState_ObjectID(),
                            NativeObjectAddress = nativeTemplate.I_ObjectAddress(),
                        };
                
                        Templates.Add(existedTemplate);
                    }
                    else
                    {
                        existedTemplate.Name = nativeTemplate.GetState_TemplateName();
                        existedTemplate.Description = nativeTemplate.GetState_TemplateDescription();
                        existedTemplate.TemplateType = nativeTemplate.GetState_ObjectID();
                    }
                }
            }

            RaiseTemplatesChanged();
        }

        private void InitCommands()
        {
            AddPadTemplateCommand = new RelayCommand<object>(p => AddPadTemplate());
            AddViaTemplateCommand = new RelayCommand<object>(p => AddViaTemplate());
            // Delete is enabled only while the list is non-empty; its parameter is expected to be
            // a list of the Template objects to remove.
            DeleteTemplateCommand = new RelayCommand<object>(p => DeleteTemplate(p), 
                                                             c => Templates.Any());
            FillTemplateListCommand = new RelayCommand<object>(p => FillTemplateList());
        }

        private void AddPadTemplate()
        {
            var template = new Template(TObjectId.ePadObject);
            AddTemplate(template);
        }

        private void AddViaTemplate()
        {
            var template = new Template(TObjectId.eViaObject);
            AddTemplate(template);
        }

        /// <summary>
        /// Ignores anything that is not a non-empty IList.
        /// </summary>
        private void DeleteTemplate(object items)
        {
            if (!(items is IList) || (items as IList).Count == 0)
                return;
            
            // While the flag is set, CanSave returns true, so focus assignments made during
            // removal are not blocked by the name check.
            suppressFocusChangeCondition = true;
          
            // Native templates leave the library first, each found by its address; items with no
            // native match are skipped.
            for (var i = (items as IList).Count - 1; i >= 0; i--)
            {
                var template = (items as IList)[i] as Template;
                var native = GetNativeTemplate(template.NativeObjectAddress);
                if (native != null)
                {
                    PadViaLibrary.RemoveTemplate(native);
                }
            }
            
            for (var i = (items as IList).Count - 1; i >= 0; i--)
            {
                var template = (items as IList)[i] as Template;
                Templates.Remove(template);
            }
            
            suppressFocusChangeCondition = false;
            
            // After the merge, focus moves to the last remaining template, or to none if the list
            // is empty, and the document is marked modified.
            UpdateTemplatesData();
            SetCurrentTemplateInList(null);
            SetDocumentModified();
        }

        /// <summary>
        /// Focuses the given template, or the last one when it is null or absent, and makes it the
        /// only selected item. The flag makes the setter's CanSave pass, so the move is never
        /// refused, and the setter still updates the document's current template.
        /// </summary>
        private void SetCurrentTemplateInList(Template template)
        {
            try
            {
                suppressFocusChangeCondition = true;
                if (template == null || !Templates.Contains(template))
                {
                    FocusedTemplate = Templates.LastOrDefault();
                }
                else
                {
                    FocusedTemplate = template;
                }
                
                SelectedTemplates.Clear();

                if (FocusedTemplate != null)
                {
                    SelectedTemplates.Add(FocusedTemplate);
                }
            }
            finally
            {
                suppressFocusChangeCondition = false;
            }
            
            // Raised here because the FocusedTemplate setter does not notify bindings.
            OnPropertyChanged("FocusedTemplate");
        }

        private void SetCurrentTemplate(Template template)
        {
            if (template == null)
            {
                Document.SetState_CurrentTemplate(null);
                return;
            }

            // The native template found by address, or null when none matches, becomes the
            // document's current template.
            var nativeTemplate = GetNativeTemplate(template.NativeObjectAddress);
            Document.SetState_CurrentTemplate(nativeTemplate);
        }

        private void AddTemplate(Template template)
        {
            // A new template is refused while the focused one has an empty or duplicate name;
            // CanSave shows the warning.
            if (!CanSave(FocusedTemplate))
            {
                return;
            }

            // The manager creates the native object for the requested type; a null result ends the
            // add with nothing changed.
            var nativeTemplate = libraryManager.CreateTemplate(template.TemplateType);

            if (nativeTemplate == null)
            {
                return;
            }

            PadViaLibrary.AddTemplate(nativeTemplate);
            
            // Name, description and address are read from the native object after it joins the
            // library, so the Template mirrors its initial values.
            template.Name = nativeTemplate.GetState_TemplateName();
            template.Description = nativeTemplate.GetState_TemplateDescription();
            template.NativeObjectAddress = nativeTemplate.I_ObjectAddress();
            Templates.Add(template);

            SetCurrentTemplateInList(template);
            SetDocumentModified();
        }

        /// <summary>
        /// Only the first edit on an unmodified document sets the flag and broadcasts view
        /// notification 42; later edits do nothing here.
        /// </summary>
        private void SetDocumentModified()
        {
            if (Document == null)
            {
                return;
            }

            if (!Document.GetModified())
            {
                Document.SetModified(true);
                Document.NotifyViews(new ViewNotification(42));
            }
        }

        /// <summary>
        /// Scans the library linearly, comparing object addresses; returns null when none matches.
        /// </summary>
        private IPCB_PadViaTemplate GetNativeTemplate(IntPtr objectAddress)
        {
            var count = PadViaLibrary.GetState_Count();
            for (var i = 0; i < count; i++)
            {
                var nativeTemplate = PadViaLibrary.GetState_Template(i);
                if (nativeTemplate != null && nativeTemplate.I_ObjectAddress() == objectAddress)
                {
                    return nativeTemplate;
                }
            }

            return null;
        }

        /// <summary>
        /// When true, CanSave skips validation and returns true; it is set only around code that
        /// moves focus or removes items itself.
        /// </summary>
        private bool suppressFocusChangeCondition = false;
        
        private bool CanSave(Template current, bool isHideMessage = false)
        {
            // An explicit template takes precedence over the focused one; with neither, there is
            // nothing to check and the result stays true.
            var template = current ?? FocusedTemplate;

            var result = true;
            
            if (template != null && !suppressFocusChangeCondition)
            {
                // Whitespace-only names count as empty: a name of three spaces trims to an empty
                // string and fails.
                if (string.IsNullOrEmpty(template.Name.Trim()))
                {
                    if (!isHideMessage)
                    {
                        var message =  "Template name could not be empty." + Environment.NewLine + "Please fill, change properties or delete template.";
                        ShowWarningMessage(message);
                    }

                    result = false;
                }
                else
                {
                    var nativeTemplate = GetNativeTemplate(template.NativeObjectAddress);
                    // Otherwise, validity is whatever the library's duplicate check reports for
                    // the matching native template.
                    result = !PadViaLibrary.CheckDublicate(nativeTemplate);

                    if (!result && !isHideMessage)
                    {
                        var message = $"Template with name '{nativeTemplate.GetState_TemplateName()}' already exists in the library '{PadViaLibrary.GetState_LibraryName()}'." + Environment.NewLine +
                                      "Please rename, change properties or delete template.";
                        ShowWarningMessage(message);
                    }
                }
            }

            return result;
        }

        private void ShowWarningMessage(string message)
        {
            MessageBox.Show(message, "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        private void RaiseTemplatesChanged()
        {
            TemplatesChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only drops the manager reference; the cached library and the document reference are
        /// kept.
        /// </summary>
        public void Dispose()
        {
            libraryManager = null;
        }
    }
}
