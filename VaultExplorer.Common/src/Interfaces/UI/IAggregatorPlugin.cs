using System;
using System.Drawing;
using Rt_EDMS;
using VaultExplorer.Common.EventArguments;

namespace VaultExplorer.Common.Interfaces.UI
{
    /// <summary>
    /// A plug-in that aggregates a view of its own into the explorer (a search, a plug-in tab): a
    /// node of the folder tree (its id, name and images), its state for each explorer (by the
    /// presenter's name), the selection it holds, the settings it keeps, and its results.
    /// </summary>
    public interface IAggregatorPlugin
    {
        string ID { get; }

        string DisplayNameTreeNode { get; }

        Bitmap ImageTreeNode { get; }

        Bitmap ImageVirtualFolder { get; }

        bool DisplayFirst { get; }

        /// <summary>Raised when the plug-in finished a run for an explorer (its name in the arguments).</summary>
        event EventHandler<ResultsEventArgs> OnFinishExecution;

        void Initialize(IEDMS_Vault vault, object owner, object argument, string presenterName);

        /// <summary>The header control the plug-in shows above the explorer's views (a view or a Windows Forms control).</summary>
        object GetHeaderControl(string presenterName);

        /// <summary>Hands the plug-in the vault and an argument (a navigation path, a content type filter, a view action); whether it acted.</summary>
        bool SetState(IEDMS_Vault vault, object argument, string presenterName);

        void Deactivate(string presenterName, bool isDeactivated);

        rt_basic.IInterfaceList GetSelectedItems(string presenterName);

        rt_basic.IInterfaceList GetSelectedRevisions(string presenterName);

        IULB_Item GetSelectedItem(string presenterName);

        IULB_ItemRevision GetSelectedRevision(string presenterName);

        void SaveUserDefinedSettings(string presenterName, IEDM_AsyncContext context);

        void LoadUserDefinedSettings(string presenterName, IEDM_AsyncContext context);

        /// <summary>Shows the header buttons (a virtual folder's) in the plug-in's header for an explorer.</summary>
        void SetupButtons(string presenterName, System.Collections.Generic.IEnumerable<DynamicButtons.IButtonDescriptor> buttons);
    }

    /// <summary>An aggregator that brings a main tab: its name and the tab's model for an explorer.</summary>
    public interface IAggregatorPluginEx : IAggregatorPlugin
    {
        string DisplayNameTab { get; }

        void Initialize(IEDMS_Vault vault, object owner, object argument, string presenterName, bool isModal, string contentTypeFilter);

        IAggregatedPlugin GetAggregatedPlugin(string presenterName);
    }

    /// <summary>A main tab brought by an aggregator plug-in, with the header it shows.</summary>
    public interface IAggregatedPlugin
    {
        IAggregatorPlugin Aggregator { get; }

        IView MainHeaderPluginView { get; }
    }
}
