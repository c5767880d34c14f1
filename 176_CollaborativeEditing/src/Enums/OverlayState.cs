/*
 * Lists which side an overlay shows: local, remote or both combined.
 */
namespace CollaborativeEditing.Enums
{
    public enum OverlayState
    {
        Local,
        Remote,
        Combine
    }
}
