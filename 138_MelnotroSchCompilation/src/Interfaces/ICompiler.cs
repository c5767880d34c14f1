/*
 * Single entry point to ask for a compilation, passing an info string.
 */
namespace Melnotro.Sch.Compilation.Interfaces
{
    public interface ICompiler
    {
        void RequestCompilation(string info);
    }
}
