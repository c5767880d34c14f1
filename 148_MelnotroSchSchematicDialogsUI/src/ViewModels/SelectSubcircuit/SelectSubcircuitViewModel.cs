/*
 * Previews a schematic component's subcircuits in place of the component and lets the user browse,
 * choose a depth, then place or cancel. Init captures the component's GUIDs and location and
 * creates a placer. OnLoadingFinished hides the component and places the first subcircuit. The
 * previous and next commands and the depth commands each delete the current preview and place a
 * new one. Place keeps the preview objects and removes the original component; Cancel deletes the
 * preview and shows the component again. syncObj serializes loading completion with cancellation.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Sch.SchematicDialogs.UI.Properties;
using Rt_Schematic;
using SCHInterfaces;
using System;
using System.Windows.Input;

namespace Melnotro.Sch.SchematicDialogs.UI.ViewModels.SelectSubcircuit
{
    /// <summary>
    /// Kind of the subcircuit currently shown, derived from the info interface it implements.
    /// </summary>
    public enum SubcircuitKind
    {
        LocalSnippet,
        ServerReuseBlock,
        ServerProject,
        Unknown
    }

    public class SelectSubcircuitViewModel : NotifyPropertyChangedBase
    {
        /// <summary>
        /// Guards OnLoadingFinished against CancelSubcircuit, so a load that finishes after cancel
        /// neither hides the restored component nor places a preview.
        /// </summary>
        private readonly object syncObj = new object();

        private ISchComponent schComponent;
        private ISheet schSheet;
        private ISCH_GraphicalViewInterface graphicalInterface;
        private string vaultGuid;
        private string itemGuid;
        private string revisionGuid;
        /// <summary>
        /// Captured once in Init; every preview is placed at this point.
        /// </summary>
        private rt_basic.TLocation location;
        private ISubcircuitManager subcircuitManager;
        private ISubcircuitPlacer placer;
        private int subcircuitIndex;
        private RT_CommonInterfaces.ISubcircuitInfo currentSubcircuit;

        private SimpleCommand placeSubcircuitCommand;
        private SimpleCommand cancelCommand;
        private SimpleCommand prevSubcircuitCommand;
        private SimpleCommand nextSubcircuitCommand;
        private SimpleCommand decrementDepthCommand;
        private SimpleCommand incrementDepthCommand;

        #region Additional methods

        /// <summary>
        /// subcircuitIndex is zero-based and shown one-based: index 2 of 5 subcircuits passes 3 and
        /// 5 to the format string.
        /// </summary>
        public string CurrentIndexText => string.Format(Resources.SubcircuitFormatString, subcircuitIndex + 1, SubcircuitCount);

        /// <summary>
        /// Queried from the manager on every read rather than cached.
        /// </summary>
        public int SubcircuitCount => subcircuitManager.GetSubcircuitsCount(this.vaultGuid, this.itemGuid, this.revisionGuid, false);

        public string SubcircuitName => currentSubcircuit?.GetName();

        public string SubcircuitNameTooltip
        {
            get
            {
                // The last-modified value is an OLE Automation date, converted with
                // DateTime.FromOADate and shown as a short date in the current culture. The vault
                // check runs first, then local, then project; any other kind gives an empty
                // tooltip.
                if (currentSubcircuit is RT_CommonInterfaces.IVaultSubcircuitInfo vaultSubcircuit)
                {
                    return string.Format(Resources.VaultSubcircuitTooltipFormatString,
                        vaultSubcircuit.GetName(),
                        vaultSubcircuit.GetDescription(),
                        vaultSubcircuit.GetCreatedByName(),
                        DateTime.FromOADate(vaultSubcircuit.GetLastModified()).ToShortDateString());
                }

                if (currentSubcircuit is RT_CommonInterfaces.ILocalSubcircuitInfo localSubcircuit)
                {
                    return string.Format(Resources.LocalSubcircuitTooltipFormatString,
                        localSubcircuit.GetName(),
                        localSubcircuit.GetDescription());
                }

                if (currentSubcircuit is RT_CommonInterfaces.IProjectSubcircuitInfo projectSubcircuit)
                {
                    // The id depends on the current Depth, which is why each depth change raises
                    // this tooltip again.
                    var subcircuitId = projectSubcircuit.GetSubcircuitId(this.Depth);
                    return string.Format(Resources.ServerProjectSubcircuitTooltipFormatString,
                        projectSubcircuit.GetName(),
                        subcircuitId,
                        projectSubcircuit.GetDescription());
                }

                return string.Empty;
            }
        }

        public SubcircuitKind SubcircuitKind
        {
            get
            {
                if (currentSubcircuit is RT_CommonInterfaces.ILocalSubcircuitInfo) return SubcircuitKind.LocalSnippet;

                if (currentSubcircuit is RT_CommonInterfaces.IVaultSubcircuitInfo) return SubcircuitKind.ServerReuseBlock;

                if (currentSubcircuit is RT_CommonInterfaces.IProjectSubcircuitInfo) return SubcircuitKind.ServerProject;

                return SubcircuitKind.Unknown;
            }
        }

        /// <summary>
        /// Set without change notification; OnLoadingFinished raises it explicitly.
        /// </summary>
        public bool IsLoadingSubcircuits { get; set; }

        private bool IsCancelled { get; set; }

        /// <summary>
        /// The GUIDs captured here identify the subcircuit list for every later manager call. Depth
        /// is not reset, so UpdateDepth clamps it when the first project subcircuit is shown.
        /// </summary>
        public void Init(ISchComponent component, ISubcircuitManager subcircuitMngr, ISheet sheet, ISCH_GraphicalViewInterface graphInterface)
        {
            this.schSheet = sheet;
            this.graphicalInterface = graphInterface;
            this.schComponent = component;
            this.vaultGuid = this.schComponent.GetState_VaultGUID();
            this.itemGuid = this.schComponent.GetState_ItemGUID();
            this.revisionGuid = this.schComponent.GetState_RevisionGUID();
            this.location = this.schComponent.GetState_Location();
            this.subcircuitManager = subcircuitMngr;

            this.subcircuitIndex = 0;
            this.IsLoadingSubcircuits = true;
            this.IsCancelled = false;
            this.IsDepthEnabled = false;

            this.placer = graphicalInterface.CreateSubcircuitPlacer(this.schComponent);
        }

        /// <summary>
        /// Raised by Place and Cancel without a null check, so the view must subscribe before
        /// either command runs.
        /// </summary>
        public event EventHandler OnRequestClose;

        public ICommand PlaceCommand => placeSubcircuitCommand ??= new SimpleCommand(ApplySubcircuit, () => true);

        public ICommand CancelCommand => cancelCommand ??= new SimpleCommand(CancelSubcircuit, () => true);

        /// <summary>
        /// Previous is enabled above index 0. Next is enabled while a later index exists; for
        /// example, index 3 of 4 subcircuits disables it.
        /// </summary>
        public ICommand PrevSubcircuitCommand => prevSubcircuitCommand ??= new SimpleCommand(MoveToPrevSubcircuit, () => subcircuitIndex > 0);

        public ICommand NextSubcircuitCommand => nextSubcircuitCommand ??= new SimpleCommand(MoveToNextSubcircuit, () => (subcircuitIndex + 1) < SubcircuitCount);

        /// <summary>
        /// These conditions keep Depth at 1 or more through the commands. Incrementing is possible
        /// only for project subcircuits below their maximum depth.
        /// </summary>
        public ICommand DecrementDepthCommand => decrementDepthCommand ??= new SimpleCommand(DecrementDepth, () => Depth > 1);

        public ICommand IncrementDepthCommand => incrementDepthCommand ??= new SimpleCommand(IncrementDepth, CanIncrementDepth);

        public int Depth { get; set; }

        /// <summary>
        /// Disables controls to change depth. Used in cases where depth cannot be changed, for example for local snippets or vault subcirquits
        /// </summary>
        public bool IsDepthEnabled { get; set; }

        /// <summary>
        /// Called when subcircuit loading completes. Under the lock it returns early if the dialog
        /// was cancelled. Otherwise it hides the original component, clears the loading flag, then
        /// shows and places the first subcircuit.
        /// </summary>
        public void OnLoadingFinished()
        {
            lock (syncObj)
            {
                if (this.IsCancelled) return;

                this.EnableOriginalComponent(false);
                this.IsLoadingSubcircuits = false;
                this.ChangeSubcircuitIndex(0);
                OnPropertyChanged(nameof(SubcircuitCount));
                OnPropertyChanged(nameof(IsLoadingSubcircuits));
            }
        }
        /// <summary>
        /// Keeps the placed preview objects and removes the original component before the dialog
        /// closes.
        /// </summary>
        private void ApplySubcircuit()
        {
            this.ApplyChanges();
            OnRequestClose(this, new EventArgs());
        }

        /// <summary>
        /// The steps run in this order: the preview is deleted, the dialog closes, and the original
        /// component is shown again. Setting IsCancelled under the lock makes a later
        /// OnLoadingFinished return early.
        /// </summary>
        private void CancelSubcircuit()
        {
            lock (syncObj)
            {
                this.DiscardChanges();
                OnRequestClose(this, new EventArgs());
                this.EnableOriginalComponent(true);
                this.IsCancelled = true;
            }
        }

        private void MoveToPrevSubcircuit()
        {
            ChangeSubcircuitIndex(this.subcircuitIndex - 1);
        }

        private void MoveToNextSubcircuit()
        {
            ChangeSubcircuitIndex(this.subcircuitIndex + 1);
        }

        /// <summary>
        /// If the manager returns null, the index stays changed but nothing is refreshed or placed.
        /// Otherwise depth is clamped first, so the tooltip and the placement use a valid depth.
        /// </summary>
        private void ChangeSubcircuitIndex(int newIndex)
        {
            this.subcircuitIndex = newIndex;
            this.currentSubcircuit = this.subcircuitManager.GetSubcircuit(this.vaultGuid, this.itemGuid, this.revisionGuid, subcircuitIndex);
            if (this.currentSubcircuit == null) return;

            UpdateDepth();

            OnPropertyChanged(nameof(SubcircuitName));
            OnPropertyChanged(nameof(SubcircuitNameTooltip));
            OnPropertyChanged(nameof(SubcircuitKind));
            OnPropertyChanged(nameof(CurrentIndexText));
            OnPropertyChanged(nameof(IsDepthEnabled));

            PlaceSubcircuit();
        }

        /// <summary>
        /// Deleting the previous preview first leaves at most one placement on the sheet. The
        /// subcircuit is then placed at the chosen depth at the original component's location, and
        /// the sheet is invalidated so it redraws.
        /// </summary>
        private void PlaceSubcircuit()
        {
            this.DiscardChanges();
            RT_CommonInterfaces.ISubcircuitInfo subcircuit = this.subcircuitManager.GetSubcircuitWithDepth(this.currentSubcircuit, this.Depth);
            this.placer.PlaceSubcircuit(subcircuit, this.schSheet, this.location, this.SubcircuitCount);
            this.schSheet.GraphicallyInvalidate();
        }

        private void ApplyChanges()
        {
            this.placer.ApplySubcircuitObjects();
            this.RemoveOriginalComponent();
        }

        private void DiscardChanges()
        {
            this.placer.DeleteSubcircuitObjects(schSheet);
        }

        /// <summary>
        /// Hides and disables the component while a preview is shown. The null-conditional calls
        /// are needed because the field is null once the component has been removed.
        /// </summary>
        private void EnableOriginalComponent(bool enable)
        {
            this.schComponent?.SetState_EnableDraw(enable);
            this.schComponent?.SetState_Disabled(!enable);
        }

        /// <summary>
        /// Clearing schComponent turns later calls to this method and to EnableOriginalComponent
        /// into no-ops.
        /// </summary>
        private void RemoveOriginalComponent()
        {
            if (this.schComponent != null)
            {
                this.EnableOriginalComponent(true);
                this.schSheet.I_UnRegisterFromDocument(this.schComponent); // remove original component
                this.schComponent = null;
            }
        }

        /// <summary>
        /// Depth applies only to project subcircuits; for other kinds the depth controls are
        /// disabled and Depth is left unchanged. An out-of-range depth becomes the maximum: with a
        /// maximum of 4, a Depth of 0 or 6 becomes 4, while 2 stays 2.
        /// </summary>
        private void UpdateDepth()
        {
            this.IsDepthEnabled = false;
            if (this.currentSubcircuit is not RT_CommonInterfaces.IProjectSubcircuitInfo projectInfo) return;

            if (this.Depth > projectInfo.GetMaxDepth() || this.Depth < 1)
            {
                this.Depth = projectInfo.GetMaxDepth();
                OnPropertyChanged(nameof(Depth));
                OnPropertyChanged(nameof(SubcircuitNameTooltip));
            }

            this.IsDepthEnabled = true;
        }

        private bool CanIncrementDepth()
        {
            if (this.currentSubcircuit is not RT_CommonInterfaces.IProjectSubcircuitInfo projectInfo) return false;

            return this.Depth < projectInfo.GetMaxDepth();
        }

        /// <summary>
        /// Each depth step places the preview again at the new depth.
        /// </summary>
        private void IncrementDepth()
        {
            this.Depth++;
            OnPropertyChanged(nameof(Depth));
            OnPropertyChanged(nameof(SubcircuitNameTooltip));
            PlaceSubcircuit();
        }

        private void DecrementDepth()
        {
            this.Depth--;
            OnPropertyChanged(nameof(Depth));
            OnPropertyChanged(nameof(SubcircuitNameTooltip));
            PlaceSubcircuit();
        }

        #endregion
    }
}
