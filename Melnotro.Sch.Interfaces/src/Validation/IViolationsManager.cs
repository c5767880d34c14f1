using System.Collections.Generic;
using RT_ClientServerInterface;
using RT_Workspace;

namespace Melnotro.Sch.Interfaces.Validation
{
    /// <summary>
    /// The violations of a document or project: kept, sorted, shown in the messages panel and
    /// written to the objects' error fields.
    /// </summary>
    public interface IViolationsManager
    {
        void AddViolation(IViolationBase violation);
        void AddViolation(IViolation violation);
        void ClearMessagesManager(IDXPMessagesManager msgManager);
        int PopulateMessagesManager(IDXPMessagesManager msgManager, bool showMessagePanel);
        IReadOnlyList<IViolation> GetViolations();
        IViolation GetViolation(int index);
        void ClearViolations();
        void Sort();
        int PopulateSchematicObjectsErrorFields(string documentPath);
        TErrorLevel GetErrorLevelByErrorKind(TErrorKind errorKind);
        TErrorLevel GetErrorLevelByConnectionCode(TConnectionCode code1, TConnectionCode code2);
        void DocumentChanged(string documentPath);
    }
}
