namespace ConstraintsManager.Contracts.Helpers;

/// <summary>
/// Which editor the tool is started from.
/// </summary>
public enum InitializeType
{
    Sch,
    Pcb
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
