/*
 * A server panel view that also answers as a context server view. It reports support for the
 * ContextServerView service in addition to its base services. It accepts every document and
 * project kind whenever DXPHelper.AllowedToUseManagedFlows is true.
 */
using DXP;
using System.Runtime.InteropServices;
using Workflow.Util;

namespace Workflow.UI;

internal class WorkflowPanelView : ServerPanelView, IContextServerView
{
    public WorkflowPanelView(ServerPanelForm form, string viewName, string caption)
        : base(form, viewName, caption)
    {
    }

    protected override bool SupportsServiceImpl(string argServiceName)
    {
        return base.SupportsServiceImpl(argServiceName) ||
               argServiceName == "ContextServerView";
    }


    /// <summary>
    /// DispId fixes the COM dispatch identifier that callers use to invoke this member.
    /// </summary>
    [DispId(6177)]
    public bool SupportsContext(string argDocumentKind, string argProjectKind)
    {
        return DXPHelper.AllowedToUseManagedFlows;
    }
}
