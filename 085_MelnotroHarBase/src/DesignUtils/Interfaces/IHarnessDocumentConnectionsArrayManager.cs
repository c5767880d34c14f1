/*
 * Manages a harness document's connections inside a change process opened by InitChangingProcess
 * and closed by FinishChangingProcess, which optionally takes a commands executor.
 */
using Melnotro.Har.Base.Editor;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.Base.DesignUtils.Interfaces;

public interface IHarnessDocumentConnectionsArrayManager
{
    void InitChangingProcess();
    void RemoveConnectionsByOwnerObjectId(Layer2Id ownerObjectId);
    void FinishChangingProcess(CommandsExecutor? commandsExecutor = null);
    void ClearInternalArray();
}
