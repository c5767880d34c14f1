/*
 * Gathers small EDP helpers: prefixing an analytics scope with a server type, mapping a BOM
 * default parameter name to its enum ID, a disposable guard that pauses and later resumes
 * continuous schematic compilation for one project, and a mutable key/value pair for the EDMS
 * interface. The guard is the only stateful piece. Its suspended flag pairs each suspension with
 * at most one resume, and disposing the guard resumes compilation, so it fits a using block.
 */
using RT_IntegratedLibrary.USR_GlobalFunctions.Extension;
using RT_Supplier.DataExtension;
using RT_Manufacturer.DataExtension;
using RT_Order.DataExtension;
using RT_WorkflowPropertyDefinition.DataExtension;
using RT_VersionControl2.SDM_Helpers.GlobalFunctions.USR;
using RT_Permissions.GF_SECAUTH_PERMISSIONS_API.USR;
using RT_OPP_WorkflowDefinition.DataExtension;
using AnalyticsMonitor = RT_AnalyticsMonitorInterface.IAnalyticsMonitor;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Interfaces;
using DXP;
using System.Runtime.CompilerServices;
using ADSAPI;

namespace EDP
{
    public static partial class AnalyticsMonitorUtils
    {
        /// <summary>
        /// Returns the scope unchanged when no server type resolves, otherwise joins the two with a
        /// dot; for type "Srv" and scope "Design" the result is "Srv.Design".
        /// </summary>
        public static string GetAnalyticsServerScope(string aScope, string aDefaultServerType = "")
	    {
            string analyticServerType = GetAnalyticsServerType(aDefaultServerType);
            if (string.IsNullOrEmpty(analyticServerType))
                return aScope;
            return analyticServerType + "." + aScope;
        }
    }
    public static class BOMHelpers
    {
        public static RT_BOM.TDefaultParameterID BOMDefaultParamNameToID(string paramName)
        {
            // Walks every enum value from Comment through RevisionGUID inclusive and compares the
            // name against the constant table indexed by that value; the first match wins, and a
            // name matching none yields eParameter_None.
            for (var id = RT_BOM.TDefaultParameterID.eParameter_Comment; id <= RT_BOM.TDefaultParameterID.eParameter_RevisionGUID; id++)
            {
                if (StringUtils.SameText(paramName, RT_BOM.Consts.cDefaultParametersByID[id]))
                {
                    return id;
                }
            }

            return RT_BOM.TDefaultParameterID.eParameter_None;
        }
    }
    public class ContinuousCompilationSuspendGuard : Disposable
    {
        private string projectFileName;
        /// <summary>
        /// True only while this guard holds a suspension it must undo; it stays false when the
        /// compiler was not loaded or did not report a suspension.
        /// </summary>
        private bool suspended;

        /// <summary>
        /// With aSuspend false the guard starts idle and Suspend can be called later; either way
        /// disposal undoes only a suspension this guard made.
        /// </summary>
        public ContinuousCompilationSuspendGuard(string aProjectFileName, bool aSuspend)
        {
            projectFileName = aProjectFileName;
            suspended = false;

            if (aSuspend)
            {
                Suspend();
            }
        }
        /// <summary>
        /// Resume does nothing when nothing was suspended, so disposing an idle guard changes no
        /// workspace state.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Resume();
            }
            base.Dispose(disposing);
        }

        public bool Suspend()
        {
            var ad_workspace = GlobalVars.EDPWorkspace;
            // Skips the call when already suspended, so repeated Suspend calls never stack
            // suspensions and simply return true again.
            if (!suspended && ad_workspace.DM_IsSchCompilatorLoaded())
            {
                suspended = ad_workspace.DM_GetSchCompilator(false).SuspendContinuousCompilation(projectFileName);
                // The workspace form is suspended only if compilation actually was, keeping the
                // two in step.
                ad_workspace.DM_SuspendWorkspaceForm(suspended);
            }
            return suspended;
        }

        public bool Resume()
        {
            if (suspended)
            {
                var ad_workspace = GlobalVars.EDPWorkspace;
                ad_workspace.DM_GetSchCompilator(false).ResumeContinuousCompilation(projectFileName);
                suspended = false;
                ad_workspace.DM_SuspendWorkspaceForm(suspended);
            }
            // Returns true whether or not anything was resumed.
            return true;
        }
    }
    /// <summary>
    /// Mutable key/value pair; setters replace either part with no checks, and nulls are stored as
    /// given.
    /// </summary>
    public class EDMS_PairWideString : Rt_EDMS.IEDMS_PairWideString
    {
        private string fKey;
        private string fValue;

        public EDMS_PairWideString(string aKey, string aValue)
        {
            this.fKey = aKey;
            this.fValue = aValue;
        }

        public string GetKey()
        {
            return fKey;
        }

        public string GetValue()
        {
            return fValue;
        }

        public void SetKey(string argValue)
        {
            this.fKey = argValue;
        }

        public void SetValue(string argValue)
        {
            this.fValue = argValue;
        }
    }
}
