/*
 * Accepts violations and message-manager calls without recording or changing anything, and answers
 * every query as if no violation exists.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Interfaces.Validation;
using RT_ClientServerInterface;
using RT_Workspace;

namespace Melnotro.Sch.Layer2Base.Validation;

// This implementation is just a wrapper around an empty collection of violations to be a neutral dummy implementation that can be used by any code that needs an IViolationsManager.
public class EmptyViolationsManager : IViolationsManager
{
    /// <summary>
    /// The one shared empty array returned by every GetViolations call, so all callers receive the
    /// same read-only instance.
    /// </summary>
    private static readonly IReadOnlyList<IViolation> EmptyViolations = Array.Empty<IViolation>();
    public void AddViolation(IViolationBase violation)
    {
    }

    public void AddViolation(IViolation violation)
    {
    }

    public void ClearMessagesManager(IDXPMessagesManager msgManager)
    {
    }
    
    /// <summary>
    /// Reports zero messages added, whatever showMessagePanel is.
    /// </summary>
    public int PopulateMessagesManager(IDXPMessagesManager msgManager, bool showMessagePanel)
    {
        return 0;
    }

    public IReadOnlyList<IViolation> GetViolations()
    {
        return EmptyViolations;
    }

    public IViolation GetViolation(int index)
    {
        // Returns null for any index, including 0, since nothing is ever stored.
        return null;
    }

    public void ClearViolations()
    {
    }

    public void Sort()
    {
    }

    public int PopulateSchematicObjectsErrorFields(string documentPath)
    {
        return 0;
    }
    
    /// <summary>
    /// Every error kind maps to no-report, so nothing is ever raised to a warning or an error.
    /// </summary>
    public TErrorLevel GetErrorLevelByErrorKind(TErrorKind errorKind)
    {
        return TErrorLevel.eErrorLevelNoReport;
    }
    
    /// <summary>
    /// Every pair of connection codes also maps to no-report, in either order.
    /// </summary>
    public TErrorLevel GetErrorLevelByConnectionCode(TConnectionCode code1,
        TConnectionCode code2)
    {
        return TErrorLevel.eErrorLevelNoReport;
    }
    
    public void DocumentChanged(string documentPath)
    {
    }
}
