/*
 * Describes the application hosting the code: host kind, product, repository domain and case
 * sensitivity of board data. It also says whether board edits, modal error dialogs and multi-board
 * work are allowed. BoardModificationEnabledChanged reports changes to BoardModificationEnabled.
 */
using System;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    public interface IHostingEnvironmentService : IApplicationSpecific
    {
        HostingApplicationType HostApp { get; }

        HostProduct HostProduct { get; }

        RepositoryDomain Domain { get; }

        bool BoardDataCaseSensitive { get; }

        bool InTestMode();

        // Invoke a command like "commands/execute". Target depends on platform and/or plugin.
        void ExecuteApplicationCommand(string command, string parameters);
        void ExecuteApplicationCommandInView(string command, string parameters, object view = null);

        /// <summary>
        /// nint is a native-sized integer, 32 or 64 bits depending on the process.
        /// </summary>
        nint GetTopWindowHandle();
        bool BoardModificationEnabled { get; }
        event EventHandler<object> BoardModificationEnabledChanged;

        bool AllowsModalErrorDialogs { get; }

        bool IsMultiboardSupported { get;  }

        string GetPathToPcbAssembly();
    }
}
