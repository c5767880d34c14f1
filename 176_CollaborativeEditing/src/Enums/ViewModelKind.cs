/*
 * Lists the kinds of node a changes tree view model can represent.
 */
namespace CollaborativeEditing.Enums
{
    public enum ViewModelKind
    {
        Group,
        Net,
        Connection,
        Object,
        Scope,
        Layer,
        Property,
        Clearance,
        TooManyObjects
    }
}
