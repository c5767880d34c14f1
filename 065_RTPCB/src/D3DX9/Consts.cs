/*
 * Declares an empty constants class; it holds no members yet.
 */
namespace D3DX9
{    
    public class Consts
    {
    }
}
