using RT_Workspace;

namespace Melnotro.Sch.Compilation
{
    /// <summary>
    /// The factory the workspace creates by name from Melnotro.Sch.Compilation.dll (060's
    /// EDP.RtSchUtils.SchCompilator): it hands out the one schematic compilator.
    /// </summary>
    public class SchCompilatorFactory : ISchCompilatorFactory
    {
        public ISchCompilator CreateSchCompilator() => Compiler.SchCompilator.Instance;
    }
}
