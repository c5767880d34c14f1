using System.Collections.Generic;
using Melnotro.Sch.Interfaces.Design;
using RT_ClientServerInterface;
using RT_Workspace;

namespace Melnotro.Sch.Interfaces.Validation
{
    /// <summary>
    /// A violation a schematic check found: its kind and level, the connection codes of the two
    /// objects the level may come from, and the objects it concerns.
    /// </summary>
    public interface IViolationBase
    {
        TErrorLevel ErrorLevel { get; set; }
        TErrorKind ErrorKind { get; }
        TConnectionCode Code1 { get; }
        TConnectionCode Code2 { get; }
        bool IsSuppressed { get; set; }
        IEnumerable<ICoreObject> AffectedObjects { get; }
        string Description();
        string DocumentPath();
    }
}
