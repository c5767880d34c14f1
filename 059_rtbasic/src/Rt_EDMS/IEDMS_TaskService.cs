using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The vault server's task (workflow) service as the explorer's task folders use it: the search
    /// parameters of a task list, the lifecycle approval tasks found with them, and an action taken on a task.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_TaskService
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_TaskSearchParams CreateTaskSearchParams();

        /// <summary>The lifecycle tasks found (IEDMS_TaskLifeCycleRequestExt); false and the error when the search failed.</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetLifecycleTasks([MarshalAs(UnmanagedType.Interface)] out rt_basic.IInterfaceList argTasks, [MarshalAs(UnmanagedType.BStr)] out string argErrorMessage, [In, Out, MarshalAs(UnmanagedType.Interface)] ref IEDMS_TaskSearchParams argSearchParams);

        /// <summary>The tasks of the kind the search parameters name (IEDMS_TaskExt); false and the error when the search failed.</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTasks([MarshalAs(UnmanagedType.Interface)] out rt_basic.IInterfaceList argTasks, [MarshalAs(UnmanagedType.BStr)] out string argErrorMessage, [In, Out, MarshalAs(UnmanagedType.Interface)] ref IEDMS_TaskSearchParams argSearchParams);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ExecuteTaskAction([In, MarshalAs(UnmanagedType.Interface)] IEDMS_Task argTask, TTaskActionType argAction, [MarshalAs(UnmanagedType.BStr)] out string argErrorMessage);
    }

    /// <summary>What a task list asks for: the task kind, the task states and the page.</summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_TaskSearchParams
    {
        void SetTaskType(TTaskType argTaskType);

        void SetTaskStates(TTaskStateTypes argStates);

        /// <summary>The page asked for (from 0) and its size; a size of 0 asks for all tasks.</summary>
        void SetPage(int argPageNumber, int argPageSize);
    }

    /// <summary>A task of the vault server's task service.</summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_Task
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGUID();

        /// <summary>The item the task is about.</summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetItemGUID();

        /// <summary>The object (an item revision) the task is about.</summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetObjectGUID();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCreatedBy();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCreatedAt();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDescription();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetStatus();
    }

    /// <summary>
    /// A lifecycle approval request: the revision (folder, item and revision ids) whose state change
    /// awaits approval, the transition, who processed it and when, and the actions forward and backward.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_TaskLifeCycleRequestExt : IEDMS_Task
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFolderPath();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetItemHRID();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRevisionHRID();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTransition();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProcessedBy();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProcessedAt();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetActionForward();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetActionBackward();
    }

    /// <summary>A task with its attributes: the parameters its author gave and the system's own (IEDMS_TaskAttribute).</summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_TaskExt : IEDMS_Task
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        rt_basic.IInterfaceList GetParameters();

        [return: MarshalAs(UnmanagedType.Interface)]
        rt_basic.IInterfaceList GetSystemParameters();
    }

    /// <summary>A task's attribute: a name and its value.</summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_TaskAttribute
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetValue();
    }

    /// <summary>The kinds of tasks of the task service.</summary>
    public enum TTaskType : byte
    {
        TTaskType_LifecycleApproval,
        TTaskType_PartRequest,
    }

    /// <summary>
    /// The grid data the explorer hands the host's export: the columns (caption, shown) and, when the
    /// host asks, the rows of the columns it names, given to the exporter.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_GridDataProvider
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_DictionaryWideString GetColumns();

        void GetData([In, MarshalAs(UnmanagedType.Interface)] IEDMS_DictionaryWideString argColumns, [In, MarshalAs(UnmanagedType.Interface)] IEDMS_GridDataExporter argExporter);
    }
}
