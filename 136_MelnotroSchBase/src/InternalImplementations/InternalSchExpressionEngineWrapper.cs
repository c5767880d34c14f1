/*
 * Satisfies ISchExpressionEngineWrapper while keeping no state: added scripts and objects to check
 * are discarded. Function calls and global-project requests always report success, and the release
 * and clear calls do nothing.
 */
using RT_ClientServerInterface;
using SCHInterfaces;

namespace Melnotro.Sch.Base.InternalImplementations
{
    public class InternalSchExpressionEngineWrapper : ISchExpressionEngineWrapper
    {
        public void AddScriptFunction(string argName, string argScript)
        {
        }

        public void SetObjectToCheck(IGraphicalObject argP)
        {
        }

        /// <summary>
        /// The named function is never looked up; the result is always true, so any check driven by
        /// this engine passes.
        /// </summary>
        public bool CallFunction(string argFuncName)
        {
            return true;
        }

        public bool UseGlobalProjects(IServerDocument argResponsibleDocument)
        {
            return true;
        }

        public void ReleaseGlobalProjects()
        {
        }

        public void Clear()
        {
        }
    }
}
