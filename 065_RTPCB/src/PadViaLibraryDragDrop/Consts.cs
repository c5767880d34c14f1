/*
 * Declares a Consts class with no members in this namespace.
 */
namespace PadViaLibraryDragDrop
{
    public class Consts
    {
    }
}
