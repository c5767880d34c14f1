/*
 * Declares an empty public Consts class in the tools entry-point namespace.
 */
namespace Melnotro.Pcb.Tools.EntryPoint_intf
{
    public class Consts
    {
    }
}
