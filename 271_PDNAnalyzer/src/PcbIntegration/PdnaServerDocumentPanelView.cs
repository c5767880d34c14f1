/*
 * Adapts the host's document panel view for the PDN analyzer panel. Incoming notifications with
 * two specific codes are re-raised as .NET events. The panel form's content can be switched
 * between a supplied inspector and a shared placeholder. Requests to change the parent window are
 * filtered before they reach the base class.
 */
using System;
using DXP;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.PcbIntegration.Helpers;
using PDNAnalyzer.UI.View;

namespace PDNAnalyzer.PcbIntegration
{
    public class PdnaServerDocumentPanelView : ServerDocumentPanelView
    {
        /// <summary>
        /// These are matched against GetCode() of each notification. The two checks are
        /// independent, so one notification raises at most the event tied to its code.
        /// </summary>
        private const int ViewConfigurationDisplayUnitsChangedCode = 52;
        private const int ViewConfigurationChangedCode = 56;

        public event EventHandler ViewConfigurationChanged;
        public event EventHandler ViewConfigurationDisplayUnitsChanged;

        /// <summary>
        /// The placeholder is created once per view and reused by every ClearViewSource call. Its
        /// callback sends the open-document command to the named module through DxpHelper.
        /// </summary>
        private readonly EmptyPDNInspector emptyPdnInspector = new EmptyPDNInspector(()=>DxpHelper.SendCommandToModule("PDNAnalyzer3", "OpenPDNAnalyzerDocument", ""));

        public PdnaServerDocumentPanelView(PdnaViolationPanelForm argFrm, string argViewName, IServerDocument argOwnerDocument) : base(argFrm, argViewName, argOwnerDocument)
        {
        }

        protected override void ReceiveNotificationImpl(INotification argNotification)
        {
            // The base handler runs first, so base processing of the notification is finished
            // before either subscriber event fires.
            base.ReceiveNotificationImpl(argNotification);
            var notificationCode = argNotification.GetCode();
            if (notificationCode == ViewConfigurationChangedCode)
            {
                OnViewConfigurationChanged();
            }

            if (notificationCode == ViewConfigurationDisplayUnitsChangedCode)
            {
                OnViewConfigurationDisplayUnitsChanged();
            }
        }

        private void OnViewConfigurationChanged()
        {
            ViewConfigurationChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnViewConfigurationDisplayUnitsChanged()
        {
            ViewConfigurationDisplayUnitsChanged?.Invoke(this, EventArgs.Empty);
        }

        public void ReInitViewSource(PdnInspector pdnInspector)
        {
            
            // When Frm is not a PdnaViolationPanelForm, this method and ClearViewSource do
            // nothing.
            if(this.Frm is PdnaViolationPanelForm form)
                form.SetContentHost(pdnInspector);
        }

        public void ClearViewSource()
        {
            if (this.Frm is PdnaViolationPanelForm form)
                form.SetContentHost(emptyPdnInspector);
        }

        /// <summary>
        /// When true, calls to SetParentWindowImpl that carry no usable window handle are ignored.
        /// When false, such calls go on to the existing-parent check.
        /// </summary>
        public bool SuspendChangeParent { get; set; }

        /// <summary>
        /// A parent is applied only if two conditions hold. First, it must not be a null or
        /// zero-handle parent while SuspendChangeParent is set. Second, the view must not already
        /// hold a parent with a non-zero handle. For example, with no current parent and a non-zero
        /// handle, the base call runs. Once a real parent is attached, every later call returns
        /// early, including calls that pass null.
        /// </summary>
        protected override void SetParentWindowImpl(IExternalFormHolder argParentWindow)
        {
            var hwnd = argParentWindow?.GetParentWindow();
            var hwndIntPtr = hwnd == null ? IntPtr.Zero : hwnd.Value.ToIntPtr();
            SystemLogger.Debug($"Invoke SetParentWindowImpl [parentWindow = {hwnd == null}] | [parentWindowIntPtr = {hwndIntPtr}] | [SuspendChangeParent = {SuspendChangeParent}]");

            if (hwnd == null || hwndIntPtr == IntPtr.Zero)
            {
                if (SuspendChangeParent) return;
            }

            if (base.ParentWindow != null && base.ParentWindow.GetParentWindow().ToIntPtr() != IntPtr.Zero)
            {
                return;
            }

            base.SetParentWindowImpl(argParentWindow);
        }
    }
}
