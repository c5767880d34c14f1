/*
 * Tracks a single 200 ms delay: Start replaces any earlier one-shot timer, and IsActive stays true
 * only until it elapses.
 */
using System.Timers;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours
{
    public class DelayBehaviour : BehaviourBase
    {
        private const int DragDelay = 200;

        private Timer timer;

        public void Start()
        {
            this.timer = new Timer(DragDelay) { AutoReset = false };
            this.timer.Start();
        }

        public bool IsActive => this.timer?.Enabled ?? false;
    }
}
