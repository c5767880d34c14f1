/*
 * Lists what a comparison is made against, with None meaning no mode.
 */
namespace CollaborativeEditing.Enums
{
    public enum CompareMode
    {
        None,
        Latest,
        Base,
        Local,
    }
}
