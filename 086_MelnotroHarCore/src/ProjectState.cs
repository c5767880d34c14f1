/*
 * Lifecycle states of a project, with an unknown default first.
 */
namespace Melnotro.Har.Core;

public enum ProjectState
{
    eUnknown,
    eOpen,
    eLoaded,
    eClosed
}
