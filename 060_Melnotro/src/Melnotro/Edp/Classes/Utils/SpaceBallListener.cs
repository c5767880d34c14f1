using System.Runtime.InteropServices;
using RT_SpaceBall;

namespace Melnotro.Edp.Classes.Utils
{
    /// <summary>
    /// Receives a 3D input device's events: its buttons released and its motion (translation,
    /// rotation axis and angle) while it is active. A view's listener overrides what it handles;
    /// the others do nothing. Written from part 286's listener.
    /// </summary>
    public abstract class SpaceBallListener : System.IDisposable
    {
        /// <summary>
        /// Whether the listener takes the device's events (from Activate until Dispose).
        /// </summary>
        public bool IsActive { get; private set; }

        public void Activate() => IsActive = true;

        public void Dispose() => IsActive = false;

        public virtual void DoKeyUp(int keyCode) { }

        public virtual void DoSensorInput([In] TSpaceBallVector translation, [In] TSpaceBallVector axis, float angle) { }
    }
}
