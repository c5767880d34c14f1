/*
 * Embeds a PCB rule editing form from the PCB server module inside WPF, using a WinForms control
 * wrapped by ExternalFormComponent. Setting RuleFrameData or ModelBridge rebuilds the link: the
 * bridge turns the domain rule into a native rule, the external rule host returns a form for it,
 * and that form is put into the frame. While the host is loaded, a 200 ms timer copies the native
 * rule back into the domain model through the bridge and applies the form's edits. Nothing is
 * built until both RuleFrameData and ModelBridge are non-null.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Melnotro.ConstraintsManager.Abstractions.Integrations.PcbIntegration;
using Melnotro.ConstraintsManager.Implementation.Rules;
using DXP;
using RT_ClientServerInterface;
using RT_PCB;
using WF = System.Windows.Forms;

namespace Melnotro.ConstraintsManager.UI.Views.Controls.RuleFrame
{
    public class PcbRuleFrameHost : UserControl
    {
        #region Dependency Properties

        public static readonly DependencyProperty PcbControlProperty =
            DependencyProperty.Register(
                nameof(PcbControl),
                typeof(WF.Control),
                typeof(PcbRuleFrameHost),
                new PropertyMetadata(null));

        public static readonly DependencyProperty RuleFrameDataProperty =
            DependencyProperty.Register(
                nameof(RuleFrameData),
                typeof(BaseRuleData),
                typeof(PcbRuleFrameHost),
                new PropertyMetadata(null, RuleFrameDataChanged));

        public static readonly DependencyPropertyKey PcbFrameHandlePropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(PcbFrameHandle),
                typeof(IntPtr),
                typeof(PcbRuleFrameHost),
                new PropertyMetadata(IntPtr.Zero));

        public static readonly DependencyProperty PcbFrameHandleProperty = PcbFrameHandlePropertyKey.DependencyProperty;

        public static readonly DependencyProperty BackgroundColorProperty =
            DependencyProperty.Register(
                nameof(BackgroundColor),
                typeof(Brush),
                typeof(PcbRuleFrameHost),
                new PropertyMetadata(Brushes.Transparent));

        public static readonly DependencyProperty ModelBridgeProperty = DependencyProperty.Register(
            nameof(ModelBridge), typeof(IRuleModelBridge), typeof(PcbRuleFrameHost), new PropertyMetadata(default(IRuleModelBridge), ModelBridgeChanged));

        /// <summary>
        /// Reruns the rebuild with the current rule data, so the bridge and the data can be
        /// assigned in either order and the form is built once both are set.
        /// </summary>
        private static void ModelBridgeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is PcbRuleFrameHost host)
            {
                host.RuleFrameDataChanged(host.RuleFrameData);
            }
        }

        public IRuleModelBridge ModelBridge
        {
            get => (IRuleModelBridge)GetValue(ModelBridgeProperty);
            set => SetValue(ModelBridgeProperty, value);
        }

        public Brush BackgroundColor
        {
            get => (Brush)GetValue(BackgroundColorProperty);
            set => SetValue(BackgroundColorProperty, value);
        }


        public BaseRuleData? RuleFrameData
        {
            get => (BaseRuleData)GetValue(RuleFrameDataProperty);
            set => SetValue(RuleFrameDataProperty, value);
        }

        #endregion

        public WF.Control PcbControl
        {
            get => (WF.Control)GetValue(PcbControlProperty);
            set => SetValue(PcbControlProperty, value);
        }

        public IntPtr PcbFrameHandle
        {
            get => (IntPtr)GetValue(PcbFrameHandleProperty);
            private set => SetValue(PcbFrameHandlePropertyKey, value);
        }


        private ExternalFormComponent PcbFrame { get; }
        private object ruleDataNative;

        static PcbRuleFrameHost()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PcbRuleFrameHost),
                new FrameworkPropertyMetadata(typeof(PcbRuleFrameHost)));
        }

        /// <summary>
        /// The WinForms control is created once per host and stays the frame's container; later
        /// rule changes only swap the external form inside it.
        /// </summary>
        public PcbRuleFrameHost()
        {
            PcbControl = new WF.UserControl();
            PcbFrame = new ExternalFormComponent(PcbControl);

            Unloaded += OnUnloaded;
            Loaded += OnLoaded;
        }

        /// <summary>
        /// Resumes polling when the host returns to the visual tree.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // OnUnloaded removes itself, so removing and then adding here leaves exactly one
            // subscription after any number of load and unload cycles.
            Unloaded -= OnUnloaded;
            Unloaded += OnUnloaded;

            // Polling restarts only when a native rule exists, which needs an earlier rebuild that
            // had both data and bridge.
            if (ruleDataNative != null)
            {
                updateExternalLayoutTimer.Start();
            }
        }

        private static void RuleFrameDataChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is PcbRuleFrameHost host)
            {
                host.RuleFrameDataChanged(e.NewValue as BaseRuleData);
            }
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            Unloaded -= OnUnloaded;

            // Only the timer is stopped, and its Tick handler stays attached, so OnLoaded can
            // resume polling for the same rule.
            updateExternalLayoutTimer?.Stop();
        }

        /// <summary>
        /// The field initializer runs before the constructor body, so the timer already exists in
        /// every handler; its ticks are queued on the UI dispatcher at Render priority.
        /// </summary>
        private readonly DispatcherTimer updateExternalLayoutTimer
            = new DispatcherTimer(DispatcherPriority.Render);

        private void RuleFrameDataChanged(BaseRuleData? ruleFrameData)
        {
            // Tears down the previous rule first, and detaching Tick before any new attach keeps a
            // single handler however often the data changes.
            if (ruleDataNative != null)
            {
                updateExternalLayoutTimer.Tick -= OnExternalLayoutUpdate;

                ruleDataNative = null;

                updateExternalLayoutTimer.Stop();
            }

            // If either value is null, the host is left with no native rule and a stopped timer.
            if (ruleFrameData != null && ModelBridge != null)
            {
                updateExternalLayoutTimer.Interval = TimeSpan.FromMilliseconds(200);
                updateExternalLayoutTimer.Tick += OnExternalLayoutUpdate;

                ruleDataNative = ModelBridge.GetNativeModel(ruleFrameData);

                // The native model must be an IPCB_Rule, and any other object makes this cast
                // throw.
                IExternalForm extForm = ExternalRuleHost.GetRuleExternalForm((IPCB_Rule)ruleDataNative);
                PcbFrame.SetExternalForm(extForm);

                updateExternalLayoutTimer.Start();
            }
        }

        private void OnExternalLayoutUpdate(object sender, EventArgs e)
        {
            // Each tick pulls the native rule's state into RuleFrameData through the bridge and
            // then asks the form to apply its changes. A form that is not an IPCB_ExternalRuleForm
            // is synced but not applied.
            if (RuleFrameData != null && ruleDataNative != null && ModelBridge != null)
            {
                ModelBridge.UpdateDomainModel(RuleFrameData, ruleDataNative);

                if (PcbFrame?.GetExternalForm() is IPCB_ExternalRuleForm externalForm)
                {
                    externalForm.ApplyRuleChanges();
                }
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The frame's handle is set only after the template is applied, through the read-only
            // PcbFrameHandle that outside code can read but not set.
            PcbFrameHandle = PcbFrame.Handle;
        }

        /// <summary>
        /// The module is looked up by the name "PCB" on every access rather than stored;
        /// ExternalRuleHost is null when that module does not implement IPCB_ExternalRuleHost.
        /// </summary>
        private IServerModule PcbServerModule => GlobalVars.Client.GetServerModuleByName("PCB");
        private IPCB_ExternalRuleHost ExternalRuleHost => PcbServerModule as IPCB_ExternalRuleHost;
    }
}
