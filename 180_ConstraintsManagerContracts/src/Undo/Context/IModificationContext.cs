/*
 * Contract for one undoable modification: its description, data domain and refresh flag, plus
 * reporting analytics for an undo or redo.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.Services;

namespace ConstraintsManager.Contracts.Undo.Context;

public interface IModificationContext
{
    string Description { get; }    
    DataDomain Domain { get; }

    bool ShouldRefresh { get; }
    
    bool IsSpecific();

    void ReportAnalytics(IAnalyticsService analyticsService, Operation operationType);
}
