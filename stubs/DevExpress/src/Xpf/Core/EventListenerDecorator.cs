// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System.Windows.Controls;

namespace DevExpress.Xpf.Core {
    /// <summary>The decorator whose child's mouse messages the hosted-window listeners forward.</summary>
    public class EventListenerDecorator : Decorator {
    }
}
