namespace ConstraintsManager.Contracts.Helpers;

/// <summary>
/// Which editor the tool is started from.
/// </summary>
public enum InitializeType
{
    Sch,
    Pcb,

    // Values 181's and 182's files read under the names of another version.
    Existing,
    FromSch,
    New
}

/// <summary>
/// Reports usage events for initialize, refresh and closing.
/// </summary>
public interface IAnalyticsHelper
{
    void OnInitialize(InitializeType type);
    void OnRefresh(bool showImportDirectiveDialog);
    void OnClosing();
}
