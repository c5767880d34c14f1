/*
 * Declares an empty constants class; it holds no members yet.
 */
namespace DMObjectInteraction.Interfaces
{    
    public class Consts
    {
    }
}
