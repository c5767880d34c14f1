/*
 * Keeps the gloss panel's settings in step with the board behind a PCB document. The repository,
 * built over the document's board, fills the properties once at construction while initializing is
 * set. From then on, each property change is pushed to the repository through Write. The board's
 * units are read through the repository, toggled by ChangeUnitsCommand, and re-announced to the
 * view when a display-units notification arrives. After Dispose, settings still change locally but
 * are no longer applied, and Units falls back to imperial.
 */
using System;
using System.Collections.Generic;
using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Classes.Wpf;
using Melnotro.PCB.DocumentViews.GlossPanel.Models;
using Melnotro.PCB.DocumentViews.GlossPanel.Repositories;
using PCBInterfaces;
using PCBViewNotificationsInterface;
using RT_ClientServerInterface;
using NotifyPropertyChangedBase = Melnotro.Controls.Wpf.NotifyPropertyChangedBase;

namespace Melnotro.PCB.DocumentViews.GlossPanel.ViewModels
{
    /// <summary>
    /// The gloss and retrace panel of a PCB document: the host's gloss options (effort, hugging
    /// style, what to avoid, pad entry stability, miter and arc sizes, widths and gaps to use), read
    /// when made and written back as each changes; the board's units, switched and followed.
    /// </summary>
    public class PcbGlossPanelViewModel : NotifyPropertyChangedBase, IPcbGlossPanelViewModel, IServerViewNotificationHandler, IFilterableNotificationHandlers, IDisposable
    {
        /// <summary>
        /// The only view notification this handler asks for. ReceiveNotification filters incoming
        /// codes against this same array, so a code added here is both registered and handled.
        /// </summary>
        private static readonly int[] RegisteredViewNotificationCodes = { PCBViewNotificationsInterface.Consts.cViewNotification_DisplayUnitsChanged };

        private PcbGlossRepository repository;
        private bool initializing;
        private GlossEffortType effort;
        private HuggingStyle huggingStyle;
        private bool avoidPolygons;
        private bool avoidRooms;
        private bool preservePathForRetrace;
        private int padEntryStability;
        private double miterRatio;
        private double minArcRatio;
        private int width;
        private int diffPairGap;

        public PcbGlossPanelViewModel(DXP.ServerDocumentReference documentReference)
        {
            // A missing document reference, or a document that is not a PCB document, passes a
            // null board to the repository.
            repository = new PcbGlossRepository((documentReference?.Document as IPCBDocumentInterface)?.GetIBoard());
            // Initialize sets this view model's properties while the flag is raised. The flag is
            // cleared in finally, so an exception in Initialize cannot leave later edits
            // unapplied.
            initializing = true;
            try
            {
                repository.Initialize(this);
            }
            finally
            {
                initializing = false;
            }

            // The null-conditional call makes the command do nothing once Dispose has cleared the
            // repository.
            ChangeUnitsCommand = new RelayCommand(() => repository?.ChangeUnits());
        }

        public Dictionary<int, string> AvailableWidthValues { get; } = new Dictionary<int, string>();

        public Dictionary<int, string> AvailableDiffPairGapValues { get; } = new Dictionary<int, string>();

        public IValueConverter Converter => repository;

        /// <summary>
        /// Imperial is returned only when the repository has been cleared.
        /// </summary>
        public RT_PCB.TUnit Units => repository?.GetUnits() ?? RT_PCB.TUnit.eImperial;

        public bool IsAnyAngleRetraceAvailable => repository?.IsAnyAngelRetraceAvailable() ?? false;

        public System.Windows.Input.ICommand ChangeUnitsCommand { get; }

        public GlossEffortType Effort { get => effort; set => Write(ref effort, value, v => repository.ApplyGlossEffort(v)); }

        public HuggingStyle HuggingStyle { get => huggingStyle; set => Write(ref huggingStyle, value, v => repository.ApplyHuggingStyle(v)); }

        public bool AvoidPolygons { get => avoidPolygons; set => Write(ref avoidPolygons, value, v => repository.ApplyAvoidPolygons(v)); }

        public bool AvoidRooms { get => avoidRooms; set => Write(ref avoidRooms, value, v => repository.ApplyAvoidRooms(v)); }

        public bool PreservePathForRetrace { get => preservePathForRetrace; set => Write(ref preservePathForRetrace, value, v => repository.PreservePathForRetrace(v)); }

        public int PadEntryStability { get => padEntryStability; set => Write(ref padEntryStability, value, v => repository.ApplyPadEntryStability(v)); }

        public double MiterRatio { get => miterRatio; set => Write(ref miterRatio, value, v => repository.PreferredMiterSize(v)); }

        public double MinArcRatio { get => minArcRatio; set => Write(ref minArcRatio, value, v => repository.ApplyMinimumArcSize(v)); }

        public int Width { get => width; set => Write(ref width, value, v => repository.ApplyWidthToUse(v)); }

        public int DiffPairGap { get => diffPairGap; set => Write(ref diffPairGap, value, v => repository.ApplyDiffPairGapToUse(v)); }

        /// <summary>The lengths shown again in the board's units (before the panel is shown).</summary>
        public void RefreshUnits()
        {
            RaisePropertyChanged(nameof(Units));
            RaisePropertyChanged(nameof(Width));
            RaisePropertyChanged(nameof(DiffPairGap));
        }

        /// <summary>
        /// Hands out a copy, so a caller that changes the returned array cannot change the codes
        /// this handler filters on.
        /// </summary>
        public int[] GetRegisteredViewNotificationCodes() => (int[])RegisteredViewNotificationCodes.Clone();

        public void ReceiveNotification(INotification notification)
        {
            // A null notification or any other code is ignored. A units change only re-raises
            // Units, Width and DiffPairGap so the view shows them again in the new units.
            if (notification != null && Array.IndexOf(RegisteredViewNotificationCodes, notification.GetCode()) >= 0)
                RefreshUnits();
        }

        /// <summary>
        /// Clearing the repository stops all writes to the board and turns the units command and
        /// the units and retrace reads into their fallbacks.
        /// </summary>
        public void Dispose() => repository = null;

        // The options read at start are not written back; later changes are.
        private void Write<T>(ref T field, T value, Action<T> apply, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // The apply step runs only when the value really changed, outside initialization, and
            // while the repository exists. For example, setting Width to its current value writes
            // nothing to the board.
            if (Set(ref field, value, propertyName) && !initializing && repository != null)
                apply(value);
        }
    }
}
