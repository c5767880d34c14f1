using System.Collections.Generic;
using RT_ClientServerInterface;
using RT_Workspace;

namespace Melnotro.Sch.Interfaces.Validation
{
    /// <summary>
    /// The report level a project gives each violation kind.
    /// </summary>
    public interface IErrorReportingOptions
    {
        IReadOnlyDictionary<TErrorKind, TErrorLevel> ErrorLevels { get; }
        TErrorLevel GetErrorLevelByErrorKind(TErrorKind errorKind);
        void SetErrorLevel(TErrorKind errorKind, TErrorLevel errorLevel);
    }
}
