using System;
using System.ComponentModel;

namespace PDNAnalyzer.WPF.Tools
{
    /// <summary>
    /// Suppresses immediate execution of an action triggered by property changes until instructed,
    /// and supports blocking events to prevent nested or unnecessary invocations.
    /// </summary>
    public class PropertyChangesSuppressor
    {
        /// <summary>
        /// Event handler wired to suppress or invoke the deferred action based on current state.
        /// </summary>
        private PropertyChangedEventHandler propertyChangedEventHandler;

        /// <summary>
        /// The action to be executed after suppression is ended, either immediately or when triggered while blocked.
        /// </summary>
        private Action afterSuppressionAction;

        /// <summary>
        /// Indicates whether the action was triggered while suppression was active.
        /// </summary>
        private bool wasTriggered = false;

        /// <summary>
        /// Gets a value indicating whether suppression is currently enabled.
        /// </summary>
        public bool SuppressionEnabled { get; private set; }

        /// <summary>
        /// Gets a value indicating whether events are currently blocked (depth greater than zero).
        /// </summary>
        public bool IsBlocked { get { return blockDepth > 0; } }

        /// <summary>
        /// Blocking nests: each BlockEvents needs a matching UnblockEvents. A count at or below
        /// zero means not blocked.
        /// </summary>
        private int blockDepth = 0;

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyChangesSuppressor"/> class,
        /// sets the deferred action, and wires the event handler.
        /// </summary>
        /// <param name="afterSupressionAction">The action to execute after suppression or when a change occurs while blocked.</param>
        public PropertyChangesSuppressor(Action afterSupressionAction)
        {
            propertyChangedEventHandler += OnPropertyChanged;
            SuppressionEnabled = false;
            this.afterSuppressionAction = afterSupressionAction;
        }

        /// <summary>
        /// Enables suppression so property changes are recorded instead of invoking the deferred action immediately.
        /// </summary>
        public void OpenSuppression()
        {
            SuppressionEnabled = true;
        }

        /// <summary>
        /// Increments the block depth, preventing event handling until a balanced unblock occurs.
        /// </summary>
        public void BlockEvents()
        {
            ++blockDepth;
        }

        /// <summary>
        /// Decrements the block depth; when reaching zero, allows property change events to be handled again.
        /// </summary>
        public void UnblockEvents()
        {
            --blockDepth;
        }

        /// <summary>
        /// Handles property change events: defers the action when suppression is enabled, or invokes it immediately when not blocked.
        /// Does nothing while events are blocked (i.e., block depth greater than zero).
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">Property change event data.</param>
        public void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes arriving while blocked are dropped, not deferred, so CloseSuppression won't
            // replay them.
            if (IsBlocked)
            {
                return;
            }
            // Suppression keeps only a flag, so many changes collapse into one call. For example,
            // three changes while open give one action on close.
            if (SuppressionEnabled == true)
            {
                wasTriggered = true;
                return;
            }
            InvokeAction();
        }

        /// <summary>
        /// Disables suppression and invokes the deferred action if it was triggered while suppression was active.
        /// </summary>
        public void CloseSuppression()
        {
            SuppressionEnabled = false;
            // If nothing changed while suppression was open, closing runs nothing.
            if(wasTriggered == true)
            {
                InvokeAction();
            }
        }

        /// <summary>
        /// Clears both suppression state and the triggered flag without invoking the deferred action.
        /// </summary>
        public void ClearSuppression()
        {
            // Any pending change is discarded here.
            SuppressionEnabled = false;
            wasTriggered = false;
        }

        private void InvokeAction()
        {
            // The flag is reset before the call, so it is already clear even if the action throws.
            wasTriggered = false;
            afterSuppressionAction.Invoke();
        }
    }
}
