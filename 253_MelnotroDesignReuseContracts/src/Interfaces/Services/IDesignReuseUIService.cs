using Melnotro.DesignReuse.Contracts.Interfaces.DataProviders;
using RT_ClientServerInterface;
using RT_SafeInterfaceList;
using Rt_DesignReuse.Interfaces;
using DXP;

namespace Melnotro.DesignReuse.Contracts.Interfaces.Services
{
        /// <summary>
        ///     The service of the UI.
        /// </summary>
        public interface IDesignReuseUIService
        {

            /// <summary>
            ///     Init the services of the ui layer.
            /// </summary>
            void Initialize();

            /// <summary>
            ///     Create and open the design reuse panel.
            /// </summary>
            /// <returns>the panel</returns>
            ServerPanelForm CreateDesignReusePanel();

            /// <summary>
            /// Opens the dialog used to create a snippet from the current design.
            /// </summary>
            void ShowCreateSnippetDialog();

            /// <summary>
            /// Returns whether the user confirmed; the given provider then applies the change.
            /// </summary>
            bool ShowSnippetPropertiesDialog(string name, string description, string dataFullFileName,
                                             TReuseModelKind reuseModelKind,
                                             IReuseItemsProvider itemsProvider);

            /// <summary>
            /// Returns the reuse items wrapped in a list interface for callers outside this layer.
            /// </summary>
            ISafeInterfaceList GetReuseItems();

            /// <summary>
            /// Registers a listener for design reuse notifications.
            /// </summary>
            void RegisterListener(IDesignReuseListener listener);
            
        }
}
