/*
 * Internal compiler step whose Process works on a shared CompilationState.
 */
using Melnotro.Sch.Compilation.Compiler.Exceptions;

namespace Melnotro.Sch.Compilation.Compiler.Processors
{
    internal interface IObjectsProcessor
    {
        void Process(CompilationState compilationState);
    }
}
