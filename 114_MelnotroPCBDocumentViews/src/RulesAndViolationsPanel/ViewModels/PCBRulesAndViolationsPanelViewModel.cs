/*
 * Backs a PCB rules-and-violations panel with cascading lists: rule classes, the rules of the
 * selected classes, and the violations of the selected rules, which are split into active and
 * waived lists. Selecting rows in one list runs ProcessListChangeEvent, which retitles that list,
 * clears the selections below it, refills the next list and highlights the chosen objects on the
 * board. Server notifications arrive through ReceiveNotification; while the panel is hidden they
 * only set boardHasChanged, and the lists are rebuilt through SetState_Controls once it is visible
 * again. Commands run or clear DRC, waive or unwaive violations and open edit dialogs, with board
 * changes wrapped in PreProcess/PostProcess by PrePostProccessDocumentFor. LastCollection
 * remembers the list touched last, so Apply and Zoom act on it, and the highlight options are read
 * from and written to the options store.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.PCB.DocumentViews.RulesAndViolationsPanel.Helper;
using Melnotro.PCB.DocumentViews.RulesAndViolationsPanel.Models;

using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Classes.Wpf;
using Melnotro.Pcb.Common;
using Melnotro.Pcb.Common.Helpers;
using Melnotro.PCB.DocumentViews.Properties;

using static Basic.DotNetHelpers;
using DevExpress.Mvvm.Native;

using DXP;
using GraphicalInterface;

using RT_ClientServerInterface;
using RT_InterfaceListAdapter;
using PCBViewNotificationsInterface;
using PCBInterfaces;
using RT_PCB;
using RT_Workspace;
using rt_basic;
using xPCBTypes;
using IPCBDocumentInterface = PCBInterfaces.IPCBDocumentInterface;
using IUIManager = RT_Kernel.IUIManager;

using Convert = System.Convert;
using NotifyPropertyChangedBase = Melnotro.Controls.Wpf.NotifyPropertyChangedBase;

namespace Melnotro.PCB.DocumentViews.RulesAndViolationsPanel.ViewModels
{
    public partial class PCBRulesAndViolationsPanelViewModel : NotifyPropertyChangedBase, IServerViewNotificationHandler, IVisibilityHandler, IFilterableNotificationHandlers, IDisposable
    {
        #region Commands

        /// <summary>
        /// Bound by the view. All of them are assigned in InitCommands, so until it has run these
        /// properties are null and the bindings have nothing to execute.
        /// </summary>
        public ICommand ApplyCommand { get; private set; }
        public ICommand ClearCommand { get; private set; }
        public ICommand MagnifyCommand { get; private set; }
        public ICommand SelectAllCommand { get; private set; }
       
        public ICommand ClearFilterCommand { get; private set; }
        public ICommand ReportCommand { get; private set; }
        public ICommand PropertiesCommand { get; private set; }
        public ICommand RunDrcRuleClassCommand { get; private set; }
        public ICommand ClearViolationForRuleClassCommand { get; private set; }
        public ICommand RunDrcRuleCommand { get; private set; }
        public ICommand ClearViolationForRuleCommand { get; private set; }
        public ICommand ZoomSelectedCommand { get; private set; }

        public ICommand WaiveViolationsCommand { get; private set; }
        public ICommand UnwaiveViolationsCommand { get; private set; }

        public ICommand RowDoubleClickCommand { get; private set; }
        public ICommand SelectionChangedCommand { get; private set; }
        #endregion
        
        /// <summary>
        ///     Provides access to the board's RuleSetManager.
        /// </summary>
        private IPCB_RuleSetManager RuleSetManager => (pcbBoard as IPCB_Board4).GetState_RuleSetManager();

        #region Private Members 

        /// <summary>
        /// Document reference handed to PreProcess/PostProcess and to every
        /// RulePrePostProcessDecorator created for a rule row.
        /// </summary>
        private ServerDocumentReference pcbDocumentReference;
        /// <summary>
        /// Board all lists are read from. Dispose sets it to null, and most commands use it without
        /// a null check, so nothing may run after Dispose.
        /// </summary>
        private IPCB_Board2 pcbBoard;
        /// <summary>
        /// May be null, in which case ZoomPrecision reads as 0 and silently drops writes.
        /// </summary>
        private IWorkspace workspace;
        /// <summary>
        /// Section in the options store under which the four highlight settings below are kept.
        /// </summary>
        private string pcbSettingsSectionName;
        /// <summary>
        /// Set by SetBoardHasChanged when the lists are stale. Notify_UpdateViews rebuilds them and
        /// resets it, but sets it again at once while the panel is hidden.
        /// </summary>
        private bool boardHasChanged;
        /// <summary>
        /// One-shot flag: Notify_FilterChanging sets it and the next Notify_FullUpdate consumes it,
        /// skipping exactly one rebuild.
        /// </summary>
        private bool ignoreNextUpdate;
        /// <summary>
        /// Only replaced by a non-null value with different Data. GetSelectedRuleClasses treats
        /// null here as "nothing selected", whatever SelectedRuleClasses holds.
        /// </summary>
        private RuleClass selectedRuleClass;
        private Rule selectedRule;
        private Violation selectedViolation;
        private Violation selectedWaivedViolation;
        private bool hasWaivedViolations;
        /// <summary>
        /// Rule set covering every kind; GetRuleSetFromSelectedRuleClasses returns it whenever the
        /// board row is among the selected rule classes.
        /// </summary>
        private readonly TRuleSet allRules;
        /// <summary>
        /// Obtained in OnViewLoaded. Highlighting, zooming and the edit dialogs return early or
        /// skip their work while it is null.
        /// </summary>
        private IPCBGraphicalViewInterface graphicalInterface;
        /// <summary>
        /// Taken from the PCB server module in InitCommands; PrePostProccessDocumentFor calls
        /// PreProcess and PostProcess on it.
        /// </summary>
        private IProcessControl processControl;
        
        /// <summary>
        /// Changed only through VisibleChanged. While false, refreshes are postponed by marking the
        /// board as changed instead of rebuilding.
        /// </summary>
        private bool visible;

        // Stores the TRuleKind Binary Rule Set 
        private TRuleKind[] binaryRuleSet;

        // Constants used to load from and save to the INI file
        private const string MaskControlValueName = "MaskControl";
        /// <summary>
        /// Import_FromIni and Export_ToIni use the same four value names, so renaming one of them
        /// leaves the stored value behind and falls back to its default on the next read.
        /// </summary>
        private const string SelectControlValueName = "SelectControl";
        private const string ClearExistingValueName = "ClearExisting";
        private const string ZoomControlValueName = "ZoomControl";

        #endregion

        #region Public Methods 

        /// <summary>
        /// Repeated calls with the same value are ignored. Becoming visible runs
        /// Notify_UpdateViews, which rebuilds the lists if anything changed while hidden; becoming
        /// hidden only records the flag.
        /// </summary>
        public void VisibleChanged(bool value)
        {
            if (this.visible == value)
            {
                return;
            }

            this.visible = value;

            if (this.visible)
            {
                this.Notify_UpdateViews();
            }
        }

        public void DoAction()
        {
        }
        #endregion

        #region Custom Header Captions

        /// <summary>
        /// Filled by SetListTitle from resource format strings. The setters raise no change event
        /// themselves; SetListTitle raises it after writing them.
        /// </summary>
        public string RuleClassesHeader { get; private set; }
        public string RulesHeader { get; private set; }
        public string ViolationsHeader { get; private set; }
        public string WaivedViolationsHeader { get; private set; }
        public string RunDrcRuleClassCommandHeader { get; private set; }
        public string ClearViolationForRuleClassCommandHeader { get; private set; }
        public string RunDrcRuleCommandHeader { get; private set; }
        public string ClearViolationForRuleCommandHeader { get; private set; }
        
        #endregion

        /// <summary>
        /// List of kinds of masks
        /// </summary>
        public List<TNormalMaskDimKind> MaskKinds { get; }

        /// <summary>
        /// Stores selected mask kind
        /// </summary>
        public TNormalMaskDimKind SelectedMaskKind { get; set; }
        
        /// <summary>
        /// Is check box 'Select' in Highlight groupBox checked
        /// </summary>
        public bool SelectControl { get; set; }

        /// <summary>
        /// Is the Zoom control checkbox checked
        /// </summary>
        public bool ZoomControl { get; set; }

        /// <summary>
        /// Is check box 'Clear existing' in Highlight groupBox checked
        /// </summary>
        public bool ClearExistingControl { get; set; }
        
        /// <summary>
        /// Set by SetVisibilityMenuItems from the client's technology sets.
        /// </summary>
        public bool IsCylelorViewerOn { get; set; }

        /// <summary>
        /// Computed on every read and raising no change event of its own; DoSelectionChanged and
        /// SetListTitle raise it by name after the selection changes.
        /// </summary>
        public bool HasSelectedRules => SelectedRules.Any();

        public bool HasSelectedViolations => SelectedViolations.Any();

        public bool HasSelectedWaivedViolations => SelectedWaivedViolations.Any();

        /// <summary>
        /// Cleared and restored by DoSuppressContextMenu. The DRC and clear commands wrapped by it
        /// run only while this is true.
        /// </summary>
        public bool IsShowContextMenu { get; set; }

        /// <summary>
        /// First entry is always a board row with RuleKind null and Data set to the board, followed
        /// by one row per non-obsolete rule kind that has rules.
        /// </summary>
        public ObservableCollection<RuleClass> RuleKindList { get; }
        public ObservableItemsCollection<Rule> RuleList { get; }
        /// <summary>
        /// Each native violation lands in exactly one of these two lists, chosen by its
        /// GetState_IsWaived state in AddOrUpdateViolationsForRule.
        /// </summary>
        public ObservableCollectionEx<Violation> ViolationList { get; }
        public ObservableCollectionEx<Violation> WaivedViolationList { get; }

        /// <summary>
        /// Recomputed at the end of FillViolationsList from whether WaivedViolationList has any
        /// rows.
        /// </summary>
        public bool HasWaivedViolations
        {
            get { return hasWaivedViolations; }
            set { Set(ref hasWaivedViolations, value, "HasWaivedViolations"); }
        }

        /// <summary>
        /// Asks the rule set manager on every read, so its value tracks the board without a cached
        /// copy.
        /// </summary>
        public bool RuleSetNameVisible => RuleSetManager.GetHasCustomRuleSets();

        /// <summary>
        /// Null assignments are ignored, so the view cannot clear this selection, and a row with
        /// the same Data as the current one is not replaced. A real change makes RuleKindList the
        /// LastCollection.
        /// </summary>
        public RuleClass SelectedRuleClass
        {
            get { return selectedRuleClass; }
            set
            {
                if (value != null)
                {
                    if (selectedRuleClass == null || selectedRuleClass.Data != value.Data)
                    {
                        selectedRuleClass = value;
                        LastCollection    = RuleKindList;
                    }
                }
            }
        }

        /// <summary>
        /// Compared by reference; any change, including to null, replaces the value and makes
        /// RuleList the LastCollection that Apply and Zoom act on.
        /// </summary>
        public Rule SelectedRule
        {
            get { return selectedRule; }
            set
            {
                if (!ReferenceEquals(selectedRule, value))
                {
                    selectedRule   = value;
                    LastCollection = RuleList;
                }
            }
        }

        /// <summary>
        /// Same pattern as SelectedRule: a change by reference also points LastCollection at
        /// ViolationList.
        /// </summary>
        public Violation SelectedViolation
        {
            get { return selectedViolation; }
            set
            {
                if (!ReferenceEquals(selectedViolation, value))
                {
                    selectedViolation = value;
                    LastCollection    = ViolationList;
                }
            }
        }

        public Violation SelectedWaivedViolation
        {
            get { return selectedWaivedViolation; }
            set
            {
                if (!ReferenceEquals(selectedWaivedViolation, value))
                {
                    selectedWaivedViolation = value;
                    LastCollection          = WaivedViolationList;
                }
            }
        }

        /// <summary>
        /// List that DoApply and DoZoomSelected act on. Set by the Selected* setters and by
        /// HighlightCurrentObjects, and used as the default by ClearChildListsSelection.
        /// </summary>
        public IList LastCollection { get; set; }
        /// <summary>
        /// Multi-row selections, separate from the single Selected* properties above. These
        /// collections, not the single ones, drive DRC runs, highlighting, waiving and the header
        /// counts.
        /// </summary>
        public ObservableItemsCollection<Rule> SelectedRules { get; set; }
        public ObservableCollection<RuleClass> SelectedRuleClasses { get; set; }
        public ObservableCollection<Violation> SelectedViolations { get; set; }
        public ObservableCollection<Violation> SelectedWaivedViolations { get; set; }

        /// <summary>
        ///     ZoomPrecision drives the Zoom amount when zooming on a selected object, as part of the
        ///     DRC view.
        /// </summary>
        public int ZoomPrecision
        {
            // Reads through the workspace on every access, giving 0 when no workspace is
            // available.
            get => this.workspace?.DM_NavigationZoomPrecision() ?? 0;

            set
            {
                if (this.workspace is null)
                {
                    return;
                }

                // Writes to the workspace only when the value really differs, so re-binding the
                // same number does not trigger a workspace update.
                if (value != ZoomPrecision)
                {
                    this.workspace.DM_SetNavigationZoomPrecision(value);
                }
            }
        }

        /// <summary>
        /// Matches rows by the identity of their native violation. With clearList true it skips the
        /// lookup and always appends, which is only correct because the caller has just emptied the
        /// list; otherwise an existing row just gets its description refreshed.
        /// </summary>
        private static void AddOrUpdateViolation(ICollection<Violation> list, IPCB_Violation nativeViolation, bool clearList)
        {
            Violation violation = clearList ? null : list.FirstOrDefault(d => d.Data == nativeViolation);
            if (violation != null)
            {
                violation.Description = nativeViolation.GetState_DescriptorString();
            }
            else
            {
                list.Add(new Violation { Description = nativeViolation.GetState_DescriptorString(), Data = nativeViolation });
            }
        }

        /// <summary>
        /// Wraps each command around its Do method; the parameterised ones receive the grid name or
        /// GridTypes value from the view.
        /// </summary>
        private void InitCommands()
        {
            ApplyCommand = new RelayCommand<object>(p => DoApply());
            ClearCommand = new RelayCommand<object>(p => DoClear());
            MagnifyCommand = new RelayCommand<object>(p => DoMagnify());
            SelectAllCommand = new RelayCommand<object>(DoSelectAll);
            
            ClearFilterCommand = new RelayCommand<object>(DoClearFilter);
            ReportCommand = new RelayCommand<object>(DoReport);
            PropertiesCommand = new RelayCommand<object>(DoProperties);
            RunDrcRuleClassCommand = new RelayCommand<object>(p => DoRunDrcRuleClass());
            ClearViolationForRuleClassCommand = new RelayCommand<object>(p => DoClearViolationForRuleClass());
            RunDrcRuleCommand = new RelayCommand<object>(p => DoRunDrcRule());
            ClearViolationForRuleCommand = new RelayCommand<object>(p => DoClearViolationForRule());
            ZoomSelectedCommand = new RelayCommand<object>(p => DoZoomSelected());
            WaiveViolationsCommand = new RelayCommand<object>(p => DoWaiveViolations());
            UnwaiveViolationsCommand = new RelayCommand<object>(p => DoUnwaiveViolations());
            RowDoubleClickCommand = new RelayCommand<object>(DoRowDoubleClick);
            SelectionChangedCommand = new RelayCommand<object>(DoSelectionChanged);

            // The process control is fetched here once; PrePostProccessDocumentFor depends on it,
            // so this must run before any command edits the document.
            this.processControl = DXP.GlobalVars.Client.GetServerModuleByName("PCB").GetProcessControl();
        }

        /// <summary>
        /// Splits the comma-separated technology sets and compares each token exactly, without
        /// trimming, so a token with a leading space does not match. A null result leaves the flag
        /// false.
        /// </summary>
        private void SetVisibilityMenuItems()
        {
            uint currentState = 0;

            string[] techSets = GlobalVars.Client.GetTechnologySets(ref currentState)
                                          ?.Split(',');

            IsCylelorViewerOn = techSets != null && techSets.Any(element => element == "Cylelor_Viewer");
        }

        /// <summary>
        /// Must run before any highlighting or editing, because it supplies graphicalInterface; it
        /// then fills the rule class list, which cascades into the rule list.
        /// </summary>
        public void OnViewLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            // Get the GraphicalView interface
            graphicalInterface = pcbBoard.GetState_GraphicalView() as IPCBGraphicalViewInterface;

            // Fill the Rule Classes list
            FillRuleClassList();
        }
        
        #region Commands Implementation

        /// <summary>
        /// Re-highlights whatever was chosen last, using the current mask and check box values;
        /// does nothing before any list has been touched.
        /// </summary>
        private void DoApply()
        {
            if (LastCollection != null)
            {
                this.HighlightCurrentObjects(LastCollection);
            }
        }

        private void DoClear()
        {
            // Clears the board's navigation highlighting; the lists and their selections stay as
            // they are.
            this.pcbBoard.Navigate_Clear();
        }

        /// <summary>
        /// Opens the zoom control with the panel's graphical view and no extra parameter.
        /// </summary>
        private void DoMagnify()
        {
            this.pcbBoard.GetState_UIManager().RunZoomControl(graphicalInterface, string.Empty);
        }

        /// <summary>
        /// The parameter's string form is parsed as a GridTypes name, and an unknown name makes
        /// Enum.Parse throw. Each case copies every row into the matching selection, then runs the
        /// same cascade as a user selection change.
        /// </summary>
        private void DoSelectAll(object parameter)
        {
            if (parameter is null)
            {
                return;
            }

            switch ((GridTypes) Enum.Parse(typeof(GridTypes), parameter.ToString()))
            {
                case GridTypes.RuleClasses:
                  
                    SelectedRuleClasses.Clear();
                    
                    this.RuleKindList.ForEach(ruleClass => this.SelectedRuleClasses.Add(ruleClass));

                    // Selecting all rule classes refills the rule list and highlights every class
                    // that maps to a board primitive, just as a manual selection would.
                    this.ProcessListChangeEvent(this.RuleKindList);

                    this.OnPropertyChanged(nameof(this.SelectedRuleClasses));

                    break;

                case GridTypes.Rules:

                    this.SelectedRules.Clear();

                    this.RuleList.ForEach(rule => this.SelectedRules.Add(rule));

                    this.ProcessListChangeEvent(this.RuleList);

                    this.OnPropertyChanged(nameof(this.SelectedRules));

                    break;

                case GridTypes.Violations:

                    this.SelectedViolations.Clear();

                    this.ViolationList.ForEach(violation => this.SelectedViolations.Add(violation));

                    this.ProcessListChangeEvent(this.ViolationList);

                    this.OnPropertyChanged(nameof(this.SelectedViolations));

                    break;

                case GridTypes.WaivedViolations:

                    this.SelectedWaivedViolations.Clear();

                    this.WaivedViolationList.ForEach(violation => this.SelectedWaivedViolations.Add(violation));

                    this.ProcessListChangeEvent(this.WaivedViolationList);

                    this.OnPropertyChanged(nameof(this.SelectedWaivedViolations));

                    break;
            }
        }

        private void DoClearFilter(object parameter)
        {
            pcbBoard.Navigate_Clear();
        }

        /// <summary>
        /// Only the rule class and rule grids produce a report; other grid names are parsed but do
        /// nothing.
        /// </summary>
        private void DoReport(object parameter)
        {
            if (parameter is null)
            {
                return;
            }

            switch ((GridTypes) Enum.Parse(typeof(GridTypes), parameter.ToString()))
            {
                case GridTypes.RuleClasses:
                    this.CreateReport(this.RuleKindList);
                    break;

                case GridTypes.Rules:
                    this.CreateReport(this.RuleList);
                    break;
            }
        }

        /// <summary>
        ///     Call Properties of the object corresponding to selected item in Rules / Violations lists.
        ///     Object isn't highlighted on PCB.
        /// </summary>
        private void DoProperties(object parameter)
        {
            // Starts as a plain object, so an unmatched grid type fails the IPCB_Primitive check
            // below and nothing is opened; a null selection makes editObject null with the same
            // result.
            object editObject = new object();
            if (parameter != null)
            {
                switch ((GridTypes)Enum.Parse(typeof(GridTypes), parameter.ToString()))
                {
                    case GridTypes.Rules:
                        editObject = selectedRule?.Data;
                        break;
                    case GridTypes.Violations:
                        editObject = selectedViolation?.Data;
                        break;
                    case GridTypes.WaivedViolations:
                        editObject = selectedWaivedViolation?.Data;
                        break;
                }

                if (editObject != null && editObject is IPCB_Primitive)
                {
                    IPCB_Primitive prim = editObject as IPCB_Primitive;

                    this.EditPrimitive(prim);
                }
            }
        }

        /// <summary>
        /// Opens the properties dialog for a primitive. When the constraint manager is accessible
        /// the dialog runs directly; otherwise the call is wrapped in PreProcess/PostProcess and
        /// the primitive's drawing is switched off while the dialog is open.
        /// </summary>
        private void EditPrimitive(IPCB_Primitive editPrimitive)
        {
            if (PCBHelper.ConstraintManagerIsAccessible())
            {
                if (this.graphicalInterface != null)
                {
                    (editPrimitive as IPCB_Primitive3)?.Import_FromUser(this.graphicalInterface);
                }
            }
            else
            {
                // Drawing is disabled and the primitive invalidated and redrawn before the dialog
                // opens, so the view reflects the suppressed state during editing.
                this.PrePostProccessDocumentFor(() =>
                {
                    editPrimitive.SetState_EnableDraw(false);

                    try
                    {
                        pcbBoard.ViewManager_GraphicallyInvalidatePrimitive(editPrimitive);
                        pcbBoard.ViewManager_UpdateWindows();

                        if (graphicalInterface != null)
                        {
                            (editPrimitive as IPCB_Primitive3)?.Import_FromUser(graphicalInterface);
                        }
                    }
                    finally
                    {
                        // Drawing is only re-enabled and the primitive repainted while its native
                        // object address is non-zero after the dialog returns.
                        if (editPrimitive.I_ObjectAddress() != IntPtr.Zero)
                        {
                            editPrimitive.SetState_EnableDraw(true);
                            pcbBoard.ViewManager_GraphicallyInvalidatePrimitive(editPrimitive);
                        }
                    }
                });
            }
        }

        /// <summary>
        ///     Clear the violation list contents.
        /// </summary>
        private void ClearViolationList()
        {
            // Raises a change event only for a list that actually had rows, so clearing already
            // empty lists stays silent.
            if (ViolationList.Count > 0)
            {
                ViolationList.Clear();
                this.OnPropertyChanged(nameof(this.ViolationList));
            }

            if (WaivedViolationList.Count > 0)
            {
                WaivedViolationList.Clear();
                this.OnPropertyChanged(nameof(this.WaivedViolationList));
            }
        }

        /// <summary>
        ///     Run DRC on Selected Rule Classes.
        /// </summary>
        private void DoRunDrcRuleClass()
        {
            // Runs only while the context menu is shown. Clears both violation lists, builds the
            // rule set from the selected classes, runs the DRC for it inside one
            // PreProcess/PostProcess pair, then calls Notify_UpdateViews, which rebuilds only if
            // boardHasChanged was set in the meantime.
            this.DoSuppressContextMenu(() =>
                                       {
                
                                           this.ClearViolationList();

                                           this.PrePostProccessDocumentFor(
                                                                           () =>
                                                                           {
                                                                               TRuleSet ruleSet =
                                                                                   this.GetRuleSetFromSelectedRuleClasses();
                                                                               this.pcbBoard
                                                                                   .RunViolationReportForRuleSet(
                                                                                                                 ref ruleSet);
                                                                               Notify_UpdateViews();
                                                                           });
                                       });
        }


        /// <summary>
        ///     Clear Violations for selected rule classes.
        /// </summary>
        private void DoClearViolationForRuleClass()
        {
            // Same flow as DoRunDrcRuleClass but removes the violations for the chosen kinds; the
            // panel's violation lists are not emptied beforehand.
            this.DoSuppressContextMenu(() =>
                                       {
                                           this.PrePostProccessDocumentFor(
                                                                           () =>
                                                                           {
                                                                               TRuleSet ruleSet =
                                                                                   this.GetRuleSetFromSelectedRuleClasses();
                                                                               this.pcbBoard.ClearViolationsForRuleSet(
                                                                                ref ruleSet);
                                                                               Notify_UpdateViews();
                                                                           });
                                       });
        }

        /// <summary>
        ///     Rerun DRC on one or multiple selected Rules.
        /// </summary>
        private void DoRunDrcRule()
        {
            // Each selected rule adds its own object to toCheckRules and its kind to the set, so
            // two selected rules of one kind give one kind in the set but two rules in the list
            // passed to the DRC.
            this.DoSuppressContextMenu(() =>
                                       {
                                           this.ClearViolationList();

                                           TRuleSet ruleSet = new TRuleSet();
                                           IInterfaceListAdapter toCheckRules = Factory.CreateInterfaceListAdapter();

                                           // With no selected rules the violation lists are still
                                           // emptied, but no DRC is run and the document is not
                                           // touched.
                                           if (SelectedRules != null && SelectedRules.Count > 0)
                                           {
                                               this.PrePostProccessDocumentFor(
                                                                               () =>
                                                                               {
                                                                                   foreach (Rule item in SelectedRules)
                                                                                   {
                                                                                       toCheckRules.Add(item.Data);
                                                                                       ruleSet.Set(item.Data.GetState_RuleKind());
                                                                                   }

                                                                                   this.pcbBoard
                                                                                       .RunViolationReportForRuleSet(
                                                                                                                     ref ruleSet,
                                                                                                                     toCheckRules
                                                                                                                         .AsInterfaceList());
                                                                               });
                                           }
                                       });
        }

        /// <summary>
        ///     Clear Violations for one or multiple selected Rules.
        /// </summary>
        private void DoClearViolationForRule()
        {
            // Mirrors DoRunDrcRule, passing the same kind set and explicit rule list to
            // ClearViolationsForRuleSet, and then asks for a view update.
            this.DoSuppressContextMenu(() =>
                                       {
                                           TRuleSet ruleSet = new TRuleSet();
                                           IInterfaceListAdapter toCheckRules = Factory.CreateInterfaceListAdapter();

                                           if (SelectedRules != null && SelectedRules.Count > 0)
                                           {
                                               this.PrePostProccessDocumentFor(
                                                                               () =>
                                                                               {
                                                                                   foreach (Rule item in SelectedRules)
                                                                                   {
                                                                                       toCheckRules.Add(item.Data);
                                                                                       ruleSet.Set(item.Data.GetState_RuleKind());
                                                                                   }

                                                                                   this.pcbBoard
                                                                                       .ClearViolationsForRuleSet(
                                                                                                                  ref ruleSet,
                                                                                                                  toCheckRules
                                                                                                                      .AsInterfaceList());

                                                                                   Notify_UpdateViews();
                                                                               });
                                           }
                                       });
        }
       
        /// <summary>
        ///     Highlights the objects of the last used list once more and zooms on them.
        /// </summary>
        private void DoZoomSelected()
        {
            // Zooms on the chosen objects regardless of the Zoom check box, and ignores the Select
            // option; only the mask kind is taken from the panel.
            if ((LastCollection == null) || (graphicalInterface == null))
            {
                return;
            }

            (this.pcbBoard as IPCB_BoardEx)?.SetState_ZoomOnViolations(true);

            // ZoomOnViolations is switched on around the highlighting and reset in the finally
            // block, including on the early return when nothing resolves to objects.
            try
            {
                var lastObjectsToHighlight = this.GetAffectedObjectsList(LastCollection) as IPCB_Group2;
                if (lastObjectsToHighlight is null || (lastObjectsToHighlight.Container_Count() == 0))
                {
                    return;
                }

                // The zoom flag is always present; the mask kind adds classical or alpha-blending
                // highlighting, and any other mask kind adds no mask flag.
                var highlightSet = new THighlightMethodSet();
                highlightSet.Set(THighlightMethod.eHighlight_Zoom);

                switch (this.SelectedMaskKind)
                {
                    case TNormalMaskDimKind.mkClassicalMask:
                        highlightSet.Set(THighlightMethod.hmUseClassicalHighlighMethod);
                        break;

                    case TNormalMaskDimKind.mkBlendingMask:
                        highlightSet.Set(THighlightMethod.hmUseAlphaBlendingHighliteMethod);
                        break;
                }

                // Full redraws are suspended during the highlight call and resumed in a finally
                // block, so an exception cannot leave them suspended.
                graphicalInterface.FullRedraws_Suspend();

                try
                {
                    this.pcbBoard.Navigate_HighlightGroup(lastObjectsToHighlight, highlightSet, true, false);
                }
                finally
                {
                    graphicalInterface.FullRedraws_Resume();
                }

            }
            finally
            {
                (this.pcbBoard as IPCB_BoardEx)?.SetState_ZoomOnViolations(false);
            }
        }

        /// <summary>
        /// Each violation's waived info is written between BeginModify and EndModify, with
        /// EndModify in finally. A null info unwaives. Marking the board changed lets the next
        /// Notify_UpdateViews rebuild the lists and sort each violation by its new waived state.
        /// </summary>
        private void SetWaivedInfo(IList<Violation> violationList, IPCB_WaivedViolationInfo waivedInfo)
        {
            foreach (var violation in violationList)
            {
                var nvio = violation.Data;

                nvio.BeginModify();
                try
                {
                    nvio.SetState_WaivedInfo(waivedInfo);
                }
                finally
                {
                    nvio.EndModify();
                }
            }

            this.SetBoardHasChanged();

            this.pcbBoard.ViewManager_UpdateViews();
        }

        /// <summary>
        /// The dialog fills waivedInfo; if it returns false nothing is changed. Only the
        /// multi-selection SelectedViolations is waived, not the single SelectedViolation.
        /// </summary>
        private void DoWaiveViolations()
        {
            var serverModule = DXP.GlobalVars.Client.GetServerModuleByName("PCB") as IPCBServerModule;
            IUIManager uiMan = serverModule?.GetState_UIManager();
            if (uiMan is null)
            {
                return;
            }

            IPCB_WaivedViolationInfo waivedInfo = null;

            if (uiMan.EditWaivedViolationInfo(ref waivedInfo))
            {
                this.SetWaivedInfo(this.SelectedViolations, waivedInfo);
            }
        }

        /// <summary>
        /// Passes null info to every selected waived violation, which SetWaivedInfo writes as the
        /// new waived state.
        /// </summary>
        private void DoUnwaiveViolations()
        {
            this.SetWaivedInfo(this.SelectedWaivedViolations, null);
        }

     
        /// <summary>
        ///     Call the properties dialog for Rule/Violation item, which was double clicked in the corresponding list.
        /// </summary>
        private void DoRowDoubleClick(object parameter)
        {
            // Expects the parameter to be a boxed GridTypes value. RuleClasses has no case, so
            // double-clicking a rule class row does nothing.
            var gridType = parameter as GridTypes?;

            switch (gridType.Value)
            {
                case GridTypes.Rules:
                    this.EditRule();
                    break;

                case GridTypes.Violations:
                    this.EditViolation(SelectedViolation);
                    break;

                case GridTypes.WaivedViolations:
                    this.EditViolation(SelectedWaivedViolation);
                    break;
            }
        }

        /// <summary>
        /// A parameter that is not a GridTypes value is ignored. Each case runs the list cascade
        /// and, for the three lower lists, refreshes the HasSelected flag that the commands' menus
        /// bind to.
        /// </summary>
        private void DoSelectionChanged(object parameter)
        {
            var gridType = parameter as GridTypes?;
            if (!gridType.HasValue)
            {
                return;
            }

            switch (gridType)
            {
                case GridTypes.RuleClasses:
                    this.ProcessListChangeEvent(this.RuleKindList);
                    break;

                case GridTypes.Rules:
                    this.ProcessListChangeEvent(this.RuleList);
                    this.OnPropertyChanged(nameof(this.HasSelectedRules));
                    break;

                case GridTypes.Violations:
                    this.ProcessListChangeEvent(this.ViolationList);
                    this.OnPropertyChanged(nameof(this.HasSelectedViolations));
                    break;

                case GridTypes.WaivedViolations:
                    this.ProcessListChangeEvent(this.WaivedViolationList);
                    this.OnPropertyChanged(nameof(this.HasSelectedWaivedViolations));
                    break;
            }
        }

        #endregion

        #region Notification Processing

        /// <summary>
        /// The two checks are independent, so a notification implementing both interfaces is
        /// handled by both processors.
        /// </summary>
        public void ReceiveNotification(INotification notification)
        {
            if (notification is IViewNotification_NoParameter noParameterNotification)
            {
                this.ProcessNotification_NoParameter(noParameterNotification);
            }

            if (notification is IViewNotification_Primitive primitiveNotification)
            {
                this.ProcessNotification_Primitive(primitiveNotification);
            }
        }

        /// <summary>
        /// Codes not listed here are ignored; every handled code also appears in
        /// GetRegisteredViewNotificationCodes.
        /// </summary>
        private void ProcessNotification_NoParameter(IViewNotification_NoParameter notification)
        {
            switch (notification.GetCode())
            {
                case (int) NativeViewNotificationId.notifyViewFullUpdate:

                    this.Notify_FullUpdate();
                    break;

                case (int) NativeViewNotificationId.notifyViewUpdateViews:

                    this.Notify_UpdateViews();
                    break;

                case (int)NativeViewNotificationId.notifyViewFilterChanging:

                    this.Notify_FilterChanging();
                    break;

                case (int)NativeViewNotificationId.notifyViewSelectionBatchClear:

                    this.Notify_SelectionBatchClear();
                    break;

                case (int)NativeViewNotificationId.notifyViewDisplayUnitsChanged:

                    this.Notify_DisplayUnitsChanged();
                    break;

                // Settings are saved before the lists are cleared, so the last highlight options
                // persist when the client closes.
                case (int)NativeViewNotificationId.notifyViewClientHasClosing:

                    this.Export_ToIni();

                    this.ClearRulesAndViolations();

                    break;


            }
        }

        /// <summary>
        /// Each primitive notification only marks the board as changed; the affected primitive
        /// itself is not looked at.
        /// </summary>
        private void ProcessNotification_Primitive(IViewNotification_Primitive primitive)
        {
            switch (primitive.GetCode())
            {
                case (int)NativeViewNotificationId.notifyViewModifyPrimitive:

                    this.Notify_ModifyPrimitive(primitive.GetState_IPCBPrimitive());

                    break;

                case (int)NativeViewNotificationId.notifyViewAddPrimitive:

                    this.Notify_AddPrimitive(primitive.GetState_IPCBPrimitive());

                    break;

                case (int)NativeViewNotificationId.notifyViewDeletePrimitive:

                    this.Notify_DeletePrimitive(primitive.GetState_IPCBPrimitive());

                    break;
            }
        }

        /// <summary>
        /// Add, modify and delete only set the stale flag, so a burst of edits leads to a single
        /// rebuild at the next Notify_UpdateViews rather than one per primitive.
        /// </summary>
        private void Notify_AddPrimitive(IPCB_Primitive primitive)
        {
            this.SetBoardHasChanged();
        }

        private void Notify_ModifyPrimitive(IPCB_Primitive primitive)
        {
            this.SetBoardHasChanged();
        }

        private void Notify_DeletePrimitive(IPCB_Primitive primitive)
        {
            this.SetBoardHasChanged();
        }

        /// <summary>
        /// Skips exactly one full update after a filter change. Otherwise a hidden panel only
        /// records the change, while a visible one rebuilds at once through SetState_Controls.
        /// </summary>
        private void Notify_FullUpdate()
        {
            if (ignoreNextUpdate)
            {
                ignoreNextUpdate = false;

                return;
            }

            if (!visible)
            {
                this.SetBoardHasChanged();
            }
            else
            {
                this.SetState_Controls();
            }
        }
        
        /// <summary>
        ///     Notification arrives when PCB client becomes active (in case of 2 client windows) or
        ///     panel is shown on the screen (panels docking emulation case, when bringing the Rules and
        ///     Violations panel to the front).
        /// </summary>
        private void Notify_UpdateViews()
        {
            // If the board changed, rebuild and reset the flag. A hidden panel sets it again at
            // once: SetState_Controls does nothing while hidden, so the flag stays true until the
            // panel is shown and VisibleChanged calls this again.
            if (this.boardHasChanged)
            {
                this.SetState_Controls();
                this.boardHasChanged = false;
            }

            if (!this.visible)
            {
                this.SetBoardHasChanged();
            }
        }

        /// <summary>
        ///     Notification arrives when filter in 'Search field' is changing, so we don't want to do the next update
        ///     because update will be done 2 times in succession.
        /// </summary>
        private void Notify_FilterChanging()
        {
            // The filter change already leads to a refresh, so the next full update is skipped to
            // avoid rebuilding twice in a row.
            this.ignoreNextUpdate = true;
        }

        private void Notify_SelectionBatchClear()
        {
            // Called without an argument, so the selections below LastCollection are the ones
            // cleared.
            this.ClearChildListsSelection();
        }

        /// <summary>
        ///     Clear all rule and violation lists and their selections.
        ///     Invoked when the Client is closing.
        /// </summary>
        private void ClearRulesAndViolations()
        {
            // Empties the rows and every multi-selection; the single Selected* properties and
            // LastCollection are left as they are.
            RuleKindList.Clear();
            RuleList.Clear();
            ViolationList.Clear();
            WaivedViolationList.Clear();
            SelectedRuleClasses.Clear();
            SelectedRules.Clear();
            SelectedViolations.Clear();
            SelectedWaivedViolations.Clear();
        }

        /// <summary>
        ///     Notification arrives when display units were changed.
        /// </summary>
        private void Notify_DisplayUnitsChanged()
        {
            // Same rule as a full update: rebuild now if visible, otherwise mark stale. This
            // refreshes text such as rule attributes that may depend on display units.
            if (!visible)
            {
                SetBoardHasChanged();
            }
            else
            {
                SetState_Controls();
            }
        }

        #endregion

        #region Measurement Helper Methods

        /// <summary>
        ///     Fill the Rule Classes list.
        /// </summary>
        private void FillRuleClassList()
        {
            // Without the PCB server interface the method returns before touching the list,
            // leaving the previous rows in place.
            IPCB_ServerInterface pcbServerInterface =
                DXP.GlobalVars.Client.GetServerModuleByName("PCB") as IPCB_ServerInterface;
            if (pcbServerInterface is null)
            {
                return;
            }

            // The selected kinds are captured before the rows are rebuilt, so the newly created
            // RuleClass objects for the same kinds can be selected again afterwards.
            List<TRuleKind?> selectedRuleClasses = this.GetSelectedRuleClasses();

            RuleKindList.Clear();
            // The board row goes first with a null RuleKind; selecting it stands for all rules in
            // GetRuleSetFromSelectedRuleClasses.
            RuleKindList.Add(new RuleClass { RuleKind = null, Data = pcbBoard });

            // Each kind once: TRuleKind also holds other names (aliases) of the same values.
            foreach (TRuleKind ruleKind in Enum.GetValues(typeof(TRuleKind)).Cast<TRuleKind>().Distinct())
            {
                // Obsolete kinds are skipped even if the board still holds rules for them.
                if (pcbServerInterface.IsObsoleteRuleKind(ruleKind))
                {
                    continue;
                }

                // A kind gets a row only when the board has at least one sorted rule of it; the
                // row's Data is that sorted rule list.
                if (pcbBoard.SortedRules_Count(ruleKind) > 0)
                {
                    RuleClass ruleClass = new RuleClass { RuleKind = ruleKind, Data = pcbBoard.SortedRules(ruleKind) };
                    RuleKindList.Add(ruleClass);
                }
            }

            // Selection is restored before the title is set, so the header count reflects the
            // restored selection.
            this.PopRuleClassListSelectionSet(RuleKindList, selectedRuleClasses);

            SetListTitle(RuleKindList);

            // Refills the rule list from the freshly rebuilt rule classes.
            FillRuleList(false);
        }

        /// <summary>
        /// Returns an empty list while selectedRuleClass is null, even if SelectedRuleClasses has
        /// entries; the caller then treats it as no prior selection and selects the first row.
        /// </summary>
        private List<TRuleKind?> GetSelectedRuleClasses()
        {
            var result = new List<TRuleKind?>();
            if (selectedRuleClass != null)
            {
                this.SelectedRuleClasses.ForEach(ruleClass => result.Add(ruleClass.RuleKind));
            }

            return result;
        }

        // Restore the previously selected rule classes, or select the first item if there were none
        private void PopRuleClassListSelectionSet(ObservableCollection<RuleClass> sourceList, List<TRuleKind?> selectedItems)
        {
            // Nothing is selected when the list or the saved kinds are missing, or when the list
            // has no rows.
            if ((null == sourceList) || (selectedItems == null) || (0 == sourceList.Count))
            {
                return;
            }

            if (selectedItems.Count > 0)
            {
                foreach (TRuleKind? item in selectedItems)
                {
                    // Kinds are matched by value, so a null saved kind selects the board row
                    // again, and kinds that no longer have a row are simply skipped.
                    RuleClass listItem = sourceList.FirstOrDefault(ruleKindItem => ruleKindItem.RuleKind == item);
                    if (listItem != null)
                    {
                        this.SelectedRuleClasses.Add(listItem);
                    }
                }
            }
            else
            {
                // With no previous selection the first row is selected, which is always the board
                // row.
                this.SelectedRuleClasses.Add(sourceList.First());
            }
        }

        /// <summary>
        ///     Add new rule to the Rule list.
        /// </summary>
        private void AddNewRule(IPCB_Rule pcbRule)
        {
            // Each rule row is a decorator holding the document reference, so edits made through
            // the row can be wrapped in the document's pre/post processing.
            Rule rule = new RulePrePostProcessDecorator(this.pcbDocumentReference) { Data = pcbRule };

            FillRule(pcbRule, rule);

            this.RuleList.Add(rule);
        }

        /// <summary>
        ///     Update existing rule in the Rule list, or add it if it is not there.
        /// </summary>
        private void AddOrUpdateRule(IPCB_Rule rule)
        {
            // Rows are matched by the identity of their native rule; a match is refreshed in
            // place, keeping its selection and bindings.
            Rule existingRule = RuleList.FirstOrDefault(r => r.Data == rule);
            if (existingRule != null)
            {
                FillRule(rule, existingRule);
            }
            else
            {
                AddNewRule(rule);
            }
        }

        /// <summary>
        ///     Fill rule fields from data.
        /// </summary>
        /// <param name="rule">Server side rule.</param>
        /// <param name="existingRule">Client side rule, which has to be updated.</param>
        private void FillRule(IPCB_Rule rule, Rule existingRule)
        {
            // For kinds listed in binaryRuleSet the scope shows both expressions: scope1
            // "InNet('GND')" and scope2 "All" become "InNet('GND') - All". Other kinds show only
            // the first scope.
            existingRule.Name = rule.GetState_Name();
            existingRule.Scope =
                rule.GetState_Scope1Expression() +
                (binaryRuleSet.Any(element => element == rule.GetState_RuleKind())
                    ? " - " + rule.GetState_Scope2Expression()
                    : string.Empty);
            existingRule.Attributes = rule.GetState_DataSummaryString();

            // The rule set name and its enabled state are looked up by the custom rule set id
            // stored on the rule.
            string customRuleSetId     = (rule as IPCB_Rule2).GetState_CustomRuleSetId();
            string customRuleSetName   = this.RuleSetManager.GetCustomRuleSetNameById(customRuleSetId);
            bool   ruleSetRuleIsEnabled = this.RuleSetManager.GetCustomRuleSetEnabledById(customRuleSetId);

            // A disabled set keeps its name with a prefix, so set "Test" shows as "(Disabled)
            // Test", and RuleSetEnabled lets the view style the row.
            if (ruleSetRuleIsEnabled)
            {
                existingRule.RuleSetName = customRuleSetName;
            }
            else
            {
                existingRule.RuleSetName = "(Disabled) " + customRuleSetName;
            }

            existingRule.RuleSetEnabled = ruleSetRuleIsEnabled;

            // Priority is copied as is; the row's change event is raised once after every field is
            // written.
            existingRule.Priority = rule.Priority();

            //  Notify that the Properties have been changed.
            existingRule.RaisePropertyChanged(null);
        }

        // Fill Violations list of all rules in the rule list, or selected rules list (if any are selected)
        private void FillViolationsList(bool clearList)
        {
            // Change events for both lists are suppressed during the batch. The waived list is
            // always cleared here, so waived rows are always rebuilt, while active rows are
            // updated in place when clearList is false.
            using (this.ViolationList.DeclareSuppressChangeEventsBlock())
            using (this.WaivedViolationList.DeclareSuppressChangeEventsBlock())
            {
                this.SelectedWaivedViolations.Clear();
                this.WaivedViolationList.Clear();

                // Violations come from the selected rules, or from every listed rule when none is
                // selected.
                ObservableItemsCollection<Rule> ruleList = SelectedRules.Count > 0 ? SelectedRules : RuleList;

                List<IPCB_Violation> nativeViolations = new List<IPCB_Violation>();
                List<IPCB_Violation> nativeWaivedViolations = new List<IPCB_Violation>();
                
                if (clearList)
                {
                    ViolationList.Clear();
                    SelectedViolations.Clear();

                    WaivedViolationList.Clear();
                    SelectedWaivedViolations.Clear();
                }

                // Every live native violation is collected into one of the two lists, which the
                // removal pass below then treats as the set of violations still present.
                foreach (Rule rule in ruleList)
                {
                    this.AddOrUpdateViolationsForRule(rule, nativeViolations, nativeWaivedViolations, clearList);
                }

                // Delete violations that are no more present
                ViolationList.Where(v => nativeViolations.All(nv => nv != v.Data)).ToList().
                              ForEach(v => ViolationList.Remove(v));

                // Rows whose native violation was not seen in this pass are removed; after a
                // clearList rebuild both lists only hold fresh rows, so nothing is removed.
                WaivedViolationList.Where(v => nativeWaivedViolations.All(nv => nv != v.Data)).ToList().
                                    ForEach(v => WaivedViolationList.Remove(v));

                SetListTitle(ViolationList);
                SetListTitle(WaivedViolationList);
            }

            // Set after the suppression blocks end, so its change event reaches the view after the
            // list notifications are released.
            this.HasWaivedViolations = this.WaivedViolationList.Any();
        }

        /// <summary>
        ///     Fill the Violation list for a given rule.
        /// </summary>
        /// <param name="rule">The rule to check for violations.</param>
        /// <param name="violations">Check violations against this list, to report any new ones.</param>
        /// <param name="waivedViolations">Check violations against this list, to report any new ones.</param>
        private void AddOrUpdateViolationsForRule(Rule rule, List<IPCB_Violation> violations,
                                                  List<IPCB_Violation> waivedViolations, bool clearList)
        {
            // Only rules that are IPCB_Primitive3 with an assigned violation list contribute;
            // other rules add no rows.
            IPCB_Primitive3 prim = rule.Data as IPCB_Primitive3;
            if ((prim is null) || (!prim.Violations_IsAssigned()))
            {
                return;
            }

            var count = prim.Violations_Count();

            // Violations are read by index from the rule's own list, each going to the waived or
            // active list by its current state.
            for (int pos = 0; pos < count; pos++)
            {
                IPCB_Violation nativeViolation = prim.Violations_At(pos);

                if (nativeViolation.GetState_IsWaived())
                {
                    AddOrUpdateViolation(WaivedViolationList, nativeViolation, clearList);
                    waivedViolations.Add(nativeViolation);
                }
                else
                {
                    AddOrUpdateViolation(ViolationList, nativeViolation, clearList);
                    violations.Add(nativeViolation);
                }
            }
        }

        // Set title for the lists
        private void SetListTitle(IList list)
        {
            // Lists are told apart by reference identity. The rule class header takes the total
            // and selected counts.
            if (list == RuleKindList)
            {
                RuleClassesHeader = String.Format(Resources.Caption_RuleClasses, RuleKindList.Count, SelectedRuleClasses.Count);

                // With one class selected the DRC and clear commands name it; with several they
                // use the plural text; with none they keep their previous text.
                if (SelectedRuleClasses.Count == 1)
                {
                    RunDrcRuleClassCommandHeader =
                        String.Format(Resources.Command_RunDRCRuleClass, SelectedRuleClasses.First().Name);
                    ClearViolationForRuleClassCommandHeader =
                        String.Format(Resources.Command_ClearViolationForRuleClass,
                                      SelectedRuleClasses.First().Name);
                }
                else if (SelectedRuleClasses.Count > 1)
                {
                    RunDrcRuleClassCommandHeader = Resources.Command_RunDRCRuleClasses;
                    ClearViolationForRuleClassCommandHeader = Resources.Command_ClearViolationForRuleClasses;
                }
            }

            if (list == RuleList)
            {
                RulesHeader = String.Format(Resources.Caption_Rules, RuleList.Count,
                                            RuleList.Count > 1 ? "s" : String.Empty, SelectedRules.Count);

                // One selected rule gives named command headers. Zero or many give the generic
                // plural text and raise HasSelectedRules, since the count may just have dropped to
                // zero.
                if (SelectedRules.Count == 1)
                {
                    RunDrcRuleCommandHeader = String.Format(Resources.Command_RunDRCRule, SelectedRules.First().Name);
                    ClearViolationForRuleCommandHeader =
                        String.Format(Resources.Command_ClearViolationForRule, SelectedRules.First().Name);
                }
                else if (SelectedRules.Count != 1)
                {
                    RunDrcRuleCommandHeader = Resources.Command_RunDRCRules;
                    ClearViolationForRuleCommandHeader = Resources.Command_ClearViolationForRules;
                    OnPropertyChanged("HasSelectedRules");
                }
            }

            // The plural argument for violations is "s" for zero or more than one, while for rules
            // it is "s" only above one: 0 rules passes an empty string, 0 violations passes "s".
            if (list == ViolationList)
            {
                ViolationsHeader = String.Format(Resources.Caption_Violations, ViolationList.Count,
                                                 ViolationList.Count == 0 || ViolationList.Count > 1 ? "s" : string.Empty,
                                                 SelectedViolations.Count);
                OnPropertyChanged("ViolationsHeader");
            }
            else if (list == WaivedViolationList)
            {
                WaivedViolationsHeader = String.Format(Resources.Caption_WaivedViolations, WaivedViolationList.Count,
                                                       SelectedWaivedViolations.Count);
                OnPropertyChanged("WaivedViolationsHeader");
            }
            else
            {
                // Rule class and rule lists fall through to a change event with a null name, which
                // refreshes every binding, including the headers just written.
                OnPropertyChanged(null);
            }
        }

        /// <summary>
        ///     Create a report from the items of the rule class list or the rule list.
        /// </summary>
        private void CreateReport(IList list)
        {
            // Any list other than RuleKindList produces the rule report. Only the rule class
            // report gets a header, taken from RuleClassesHeader.
            string reportFilePath = string.Empty;

            if (list == RuleKindList)
            {
                reportFilePath = @"PCB Navigator Rule Class Report";
                RuleKindList.CreateReportFromItems<RuleClass>(DXP.GlobalVars.Client,
                                                              (this.pcbBoard.GetState_ServerWindow() as
                                                                  IPCBDocumentInterface)
                                                              .GetDocumentName(), string.Empty, reportFilePath,
                                                              p => RuleClassesHeader);
            }
            else
            {
                reportFilePath = @"PCB Navigator Rule Report";
                RuleList.CreateReportFromItems<Rule>(DXP.GlobalVars.Client,
                                                     (this.pcbBoard.GetState_ServerWindow() as IPCBDocumentInterface)
                                                     .GetDocumentName(), string.Empty, reportFilePath, null);
            }
        }

        /// <summary>
        ///     Import from the options the state of the highlight check boxes and the mask kind.
        /// </summary>
        private void Import_FromIni()
        {
            // Without the client's special key the stored values are not read and the current
            // settings stay in place.
            var options = GlobalVars.Client.GetClientAPI();
            string softwareMelnotroAppDXP = options?.SpecialKey_SoftwareMelnotroAppDXP();
            if (string.IsNullOrEmpty(softwareMelnotroAppDXP))
            {
                return;
            }

            // The reader is opened with "#" plus the special key appended to the section group.
            // Missing values fall back to the mask kind's default value, Select off, Clear
            // existing on and Zoom on.
            IOptionsReader optionsReader = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsReader("cAdvPCB", "#" + softwareMelnotroAppDXP);
            this.SelectedMaskKind = (TNormalMaskDimKind)optionsReader.ReadInteger(pcbSettingsSectionName, MaskControlValueName, (int)default(TNormalMaskDimKind));
            this.SelectControl = optionsReader.ReadBoolean(pcbSettingsSectionName, SelectControlValueName, false);
            this.ClearExistingControl = optionsReader.ReadBoolean(pcbSettingsSectionName, ClearExistingValueName, true);
            this.ZoomControl = optionsReader.ReadBoolean(pcbSettingsSectionName, ZoomControlValueName, true);

            // An empty property name refreshes every binding, so the view shows all four loaded
            // values at once.
            this.OnPropertyChanged(string.Empty);
        }

        private void Export_ToIni()
        {
            // The writer is opened without the key suffix the reader uses, under the same section
            // and value names; a null writer skips saving.
            IOptionsWriter optionsWriter = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsWriter("cAdvPCB");
            if (optionsWriter is null)
            {
                return;
            }

            optionsWriter.WriteInteger(pcbSettingsSectionName, MaskControlValueName, (int)this.SelectedMaskKind);
            optionsWriter.WriteBoolean(pcbSettingsSectionName, SelectControlValueName, this.SelectControl);
            optionsWriter.WriteBoolean(pcbSettingsSectionName, ClearExistingValueName, this.ClearExistingControl);
            optionsWriter.WriteBoolean(pcbSettingsSectionName, ZoomControlValueName, this.ZoomControl);
        }

        /// <summary>
        ///     Mark the board as changed, so that the lists are refreshed on the next update.
        /// </summary>
        private void SetBoardHasChanged()
        {
            this.boardHasChanged = true;
        }

        /// <summary>
        ///     Update the rule class and rule lists, and un-select any previous selections
        /// </summary>
        private void SetState_Controls()
        {
            // Nothing happens while hidden. The rule class list is rebuilt first, which cascades
            // into the rules, then violations are rebuilt from scratch against the new rule rows.
            if (this.visible)
            {
                this.FillRuleClassList();
                this.FillViolationsList(true);
            }
        }

        /// <summary>
        /// Clears the selections of the lists below the given one. The violation lists have none
        /// below them, so they clear nothing.
        /// </summary>
        private void ClearChildListsSelection(IList list = null)
        {
            if (list == null)
            {
                list = LastCollection;
            }

            if (list == RuleKindList)
            {
                SelectedRules.Clear();
                SelectedViolations.Clear();
                SelectedWaivedViolations.Clear();
            }
            else if (list == RuleList)
            {
                SelectedViolations.Clear();
                SelectedWaivedViolations.Clear();
            }
        }

        // Form TRuleSet in preparation for function RunViolationReportForRuleSet()
        // based on rule classes selected
        private TRuleSet GetRuleSetFromSelectedRuleClasses()
        {
            // Starts from a new set with its own RawData buffer and adds each selected kind. Once
            // the board row has turned the result into allRules the loop stops: [board, Clearance]
            // yields allRules after the first row.
            TRuleSet ruleSetFromSelect = new TRuleSet {RawData = new Byte[9]};
            foreach (var item in SelectedRuleClasses)
            {
                if (ruleSetFromSelect.Equals(allRules))
                {
                    break;
                }

                if (item.Data is IPCB_Board)
                {
                    ruleSetFromSelect = allRules;
                }
                else if (item.Data is IInterfaceList)
                {
                    // Rows without a kind add nothing; only rows whose Data is a rule list can
                    // contribute a kind.
                    if (item.RuleKind != null)
                    {
                        ruleSetFromSelect.Set(item.RuleKind.Value);
                    }
                }
            }

            return ruleSetFromSelect;
        }

        /// <summary>
        ///     Process notification about changing selected rule/violation
        /// </summary>
        private void ProcessListChangeEvent(IList list)
        {
            // The order matters: the selections below are cleared before the child list is
            // refilled, so the refill and the highlight see only the new selection. Selecting a
            // rule, for example, empties SelectedViolations before FillViolationsList reads
            // SelectedRules.
            this.SetListTitle(list);

            this.ClearChildListsSelection(list);
            this.FillInChildList(list);
            this.HighlightCurrentObjects(list);
        }

        private void FillInChildList(IList list)
        {
            // Only the rule class and rule lists have a child list; the violation lists stop the
            // cascade here.
            if (list == RuleKindList)
            {
                this.FillRuleList(true);
            }
            else if (list == RuleList)
            {
                this.FillViolationsList(true);
            }
        }

        /// <summary>
        ///     List is actually list of Rule Classes or list of rule or list of violation
        /// </summary>
        private void HighlightCurrentObjects(IList list)
        {
            // LastCollection is only updated after the guard, so with no graphical view the
            // previous list stays in place for Apply and Zoom.
            if ((list == null) || (graphicalInterface == null))
            {
                return;
            }

            LastCollection = list;

            (this.pcbBoard as IPCB_BoardEx)?.SetState_ZoomOnViolations(true);

            try
            {
                var lastObjectsToHighlight = this.GetAffectedObjectsList(list) as IPCB_Group2;

                // With nothing to highlight, existing highlights are cleared only when Clear
                // existing is on; otherwise the board is left unchanged.
                if (lastObjectsToHighlight is null || (lastObjectsToHighlight.Container_Count() == 0))
                {
                    if (ClearExistingControl)
                    {
                        this.pcbBoard.Navigate_Clear();
                    }

                    return;
                }

                var maskSelected = this.SelectedMaskKind;
                var highlightSet = this.GetHighlightedSet(maskSelected, this.SelectControl, this.ZoomControl);

                graphicalInterface.FullRedraws_Suspend();

                // Clear existing clears all navigation state; without it only the highlight
                // manager is reset, so earlier navigation results remain.
                if (ClearExistingControl)
                {
                    this.pcbBoard.Navigate_Clear();
                }
                else
                {
                    this.pcbBoard.HighlightManager_Clear();
                }
                // The last argument is true only for the classical mask, tying that mode to the
                // classical highlight method set above.
                this.pcbBoard.Navigate_HighlightGroup(lastObjectsToHighlight, highlightSet, ClearExistingControl, maskSelected == TNormalMaskDimKind.mkClassicalMask);

                graphicalInterface.FullRedraws_Resume();

            }
            finally
            {
                (this.pcbBoard as IPCB_BoardEx)?.SetState_ZoomOnViolations(false);
            }
        }

        /// <summary>
        /// Collects the selected rows' objects for the given list and lets the board expand them
        /// into a group of affected objects. Rule class rows count only when their Data is a
        /// primitive; when nothing is collected it returns null.
        /// </summary>
        private IPCB_Group GetAffectedObjectsList(IList list)
        {
            var lastObjectsToHighlight = Factory.CreateInterfaceListAdapter();

            if ((list == this.RuleKindList) && (this.SelectedRuleClasses.Count > 0))
            {
                foreach (RuleClass item in this.SelectedRuleClasses)
                {
                    if (item.Data is IPCB_Primitive)
                    {
                        lastObjectsToHighlight.Add(item.Data as IPCB_Primitive);
                    }
                }
            }
            else if ((list == this.RuleList) && (this.SelectedRules.Count > 0))
            {
                foreach (Rule item in this.SelectedRules)
                {
                    if (item.Data != null)
                    {
                        lastObjectsToHighlight.Add(item.Data);
                    }
                }
            }
            else if ((list == this.ViolationList) && (this.SelectedViolations.Count > 0))
            {
                foreach (Violation item in this.SelectedViolations)
                {
                    if (item.Data != null)
                    {
                        lastObjectsToHighlight.Add(item.Data);
                    }
                }
            }
            else if ((list == this.WaivedViolationList) && (this.SelectedWaivedViolations.Count > 0))
            {
                foreach (Violation item in this.SelectedWaivedViolations)
                {
                    if (item.Data != null)
                    {
                        lastObjectsToHighlight.Add(item.Data);
                    }
                }
            }

            if (lastObjectsToHighlight.GetCount() != 0)
            {
                return this.pcbBoard.Navigate_GetAffectedObjectsList(lastObjectsToHighlight.AsInterfaceList());
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        ///     Update the highlight check.
        ///     Options for highlight are: 'Select', 'Zoom', 'Masking'.
        /// </summary>
        private THighlightMethodSet GetHighlightedSet(TNormalMaskDimKind maskKind, 
                                                      Boolean selectCheckBoxChecked, 
                                                      Boolean zoomCheckBoxChecked)
        {
            // Builds the highlight flags from the options: Select on, Zoom off and a blending mask
            // give Select plus alpha blending. Mask kinds other than classical and blending add no
            // mask flag.
            THighlightMethodSet highlightSet = new THighlightMethodSet();

            if (selectCheckBoxChecked)
            {
                highlightSet.Set(THighlightMethod.eHighlight_Select);
            }

            if (zoomCheckBoxChecked)
            {
                highlightSet.Set(THighlightMethod.eHighlight_Zoom);
            }

            switch (maskKind)
            {
                case TNormalMaskDimKind.mkClassicalMask:
                    highlightSet.Set(THighlightMethod.hmUseClassicalHighlighMethod);
                    break;
                case TNormalMaskDimKind.mkBlendingMask:
                    highlightSet.Set(THighlightMethod.hmUseAlphaBlendingHighliteMethod);
                    break;
            }

            return highlightSet;
        }

        private void EditViolation(Violation violation)
        {
            // The requested Violation might be stale (no longer exist in the ViolationList)
            // In this case, get the right Violation from the ViolationList
            violation = GetActualizedViolation(violation);
            // Editing needs both a still-existing violation and a graphical view; otherwise the
            // double-click has no effect.
            if (violation != null)
            {
                if (graphicalInterface != null)
                {
                    IPCB_Primitive editable = violation.Data;
                    if (editable != null)
                    {
                        this.EditPrimitive(editable);
                    }
                }
            }
        }

        /// <summary>
        ///     Open the rule editing dialog for the selected rule.
        /// </summary>
        private void EditRule()
        {
            // Uses the single SelectedRule, not the multi-selection. With the constraint manager
            // accessible the dialog runs directly, with no modify bracket or list refresh here.
            Rule rule = SelectedRule;
            if (rule != null)
            {
                if (PCBHelper.ConstraintManagerIsAccessible())
                {
                    pcbBoard.GetState_UIManager().RunEditSingleRule(IntPtr.Zero, rule.Data, pcbBoard,
                                                                    graphicalInterface);
                }
                else
                {
                    this.PrePostProccessDocumentFor(
                                                    () =>
                                                    {
                                                        // The rule is put into modify state before the
                                                        // dialog. Accepting ends the modification and
                                                        // refills the rules; cancelling rolls it back and
                                                        // refreshes violations in place without clearing
                                                        // them.
                                                        rule.Data.BeginModify();
                                                        if (pcbBoard.GetState_UIManager().RunEditSingleRule(IntPtr.Zero,
                                                                                                            rule.Data,
                                                                                                            pcbBoard,
                                                                                                            graphicalInterface))
                                                        {
                                                            rule.Data.EndModify();
                                                            FillRuleList(false);
                                                        }
                                                        else
                                                        {
                                                            rule.Data.CancelModify();
                                                            FillViolationsList(false);
                                                        }
                                                    });
                }
            }
        }

        /// <summary>
        /// PostProcess sits in finally, so every PreProcess is matched even when the action throws.
        /// Work done inside one action shares a single pre/post pair on the document.
        /// </summary>
        private void PrePostProccessDocumentFor(Action action)
        {
            this.processControl.PreProcess(pcbDocumentReference.Document, null);

            try
            {
                action.Invoke();
            }
            finally
            {
                this.processControl.PostProcess(pcbDocumentReference.Document, null);
            }
        }

        #endregion
        
        /// <summary>
        /// Does nothing while the menu is already hidden, which also stops a second call made
        /// during the action. The menu is hidden during the action and shown again in finally.
        /// </summary>
        private void DoSuppressContextMenu(Action action)
        {
            if (this.IsShowContextMenu == false)
            {
                return;
            }

            this.IsShowContextMenu = false;
            this.OnPropertyChanged(nameof(this.IsShowContextMenu));

            try
            {
                action.Invoke();
            }
            finally
            {
                this.IsShowContextMenu = true;
                this.OnPropertyChanged(nameof(this.IsShowContextMenu));
            }
        }

        /// <summary>
        /// Only drops the board, graphical view and process control references; the lists and
        /// selections are left as they are.
        /// </summary>
        public void Dispose()
        {
            this.pcbBoard = null;
            this.graphicalInterface = null;
            this.processControl = null;
        }

        /// <summary>
        /// The nine codes returned here are exactly those handled by
        /// ProcessNotification_NoParameter (six) and ProcessNotification_Primitive (three); a new
        /// case needs its code added here as well.
        /// </summary>
        public int[] GetRegisteredViewNotificationCodes()
        {
            return new[]
                   {
                       (int)NativeViewNotificationId.notifyViewFullUpdate,
                       (int)NativeViewNotificationId.notifyViewUpdateViews,
                       (int)NativeViewNotificationId.notifyViewFilterChanging,
                       (int)NativeViewNotificationId.notifyViewSelectionBatchClear,
                       (int)NativeViewNotificationId.notifyViewDisplayUnitsChanged,
                       (int)NativeViewNotificationId.notifyViewClientHasClosing,
                       (int)NativeViewNotificationId.notifyViewModifyPrimitive,
                       (int)NativeViewNotificationId.notifyViewAddPrimitive,
                       (int)NativeViewNotificationId.notifyViewDeletePrimitive,
                   };
        }
    }
}
